using System;
using RALVONO.Staff.DALC;
using RALVONO.Staff.Shared;

namespace RALVONO.Staff.Tests
{
	/// <summary>
	/// Addresses of the stand-in server that stubs/AppServer/start.sh starts, and a registry key of
	/// the tests' own.
	/// </summary>
	internal static class StandIn
	{
		public const string Version = "V77si";
		public const string Url = "tcp://127.0.0.1:52731/AppServerV77si.rem";
		public const string ConfigUrl = "tcp://127.0.0.1:52731/ClientConfigService.rem";

		public static CDALC Dalc()
		{
			return new CDALC(Url, false);
		}

		public static CRegistryAccess FreshRegistry()
		{
			CRegistryAccess reg = new CRegistryAccess("StaffTests", Guid.NewGuid().ToString("N"));
			reg.SetStringRegistryValue("ClientConfigServiceUrl", ConfigUrl);
			return reg;
		}
	}
}
