// STAND-IN: the ClickOnce deployment host, which Mono does not have (its System.Deployment holds no
// ApplicationDeployment). A program started here is never network deployed, so IsNetworkDeployed
// is false and CurrentDeployment throws, as it does for any program not started by ClickOnce; the
// members that no run reaches throw NotSupportedException.
using System;

namespace System.Deployment.Application
{
	public class UpdateCheckInfo
	{
		public Version AvailableVersion { get; private set; }
	}

	public class ApplicationDeployment
	{
		private ApplicationDeployment()
		{
		}

		public static bool IsNetworkDeployed
		{
			get { return false; }
		}

		public static ApplicationDeployment CurrentDeployment
		{
			get { throw new InvalidOperationException("The application is not network deployed."); }
		}

		public Version CurrentVersion { get; private set; }
		public bool IsFirstRun { get; private set; }
		public bool CheckForUpdate() { throw new NotSupportedException(); }
		public UpdateCheckInfo CheckForDetailedUpdate() { throw new NotSupportedException(); }
		public bool Update() { throw new NotSupportedException(); }
	}
}
