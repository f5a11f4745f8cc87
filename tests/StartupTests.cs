/*
 * Tests sign-in startup and settings loading. The first test starts the built program under mono
 * with a throwaway HOME and polls the registry values file it writes. The other tests load
 * settings from the registry and server data, or from an XML stream, and check the parsed values
 * and defaults.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RALVONO.Staff.Shared;
using RALVONO.Staff.StaffSignIn;
using Xunit;

namespace RALVONO.Staff.Tests
{
	public class StartupTests
	{
		/// <summary>
		/// The program started with /key=value arguments (and a registry of its own) copies them with
		/// the app settings into the registry on its first run.
		/// </summary>
		[Fact]
		public void CommandLineValuesReachTheAppSettings()
		{
			// A unique temporary HOME keeps each run's mono registry apart, and it is deleted
			// afterwards.
			string sHome = Path.Combine(Path.GetTempPath(), "stafftest-" + Guid.NewGuid().ToString("N"));
			string sValues = Path.Combine(sHome, ".mono/registry/CurrentUser/software/it gruppen as/signin/values.xml");
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + new Uri(typeof(CMain).Assembly.CodeBase).LocalPath + "\" /InterfaceType=2 /SkipClientConfigCheck=true");
			psi.UseShellExecute = false;
			psi.WorkingDirectory = Path.GetTempPath();
			psi.EnvironmentVariables["HOME"] = sHome;
			using (Process p = Process.Start(psi))
			{
				try
				{
					string sText = "";
					// Polls up to 150 times at 200 ms each, about 30 seconds in all, until the
					// file mentions SkipClientConfigCheck. A file that is missing or busy just
					// causes another retry.
					for (int i = 0; i < 150 && !sText.Contains("SkipClientConfigCheck"); i++)
					{
						Thread.Sleep(200);
						try { sText = File.ReadAllText(sValues); } catch (IOException) { }
					}
					Assert.Contains("name=\"InterfaceType\"\ntype=\"string\">2<", sText);
					// ClientConfigServiceUrl is not passed on the command line, so finding it
					// shows the app settings were copied too.
					Assert.Contains("name=\"ClientConfigServiceUrl\"", sText);
				}
				finally
				{
					// Runs even when an assertion fails, so the process is killed before its HOME
					// is removed.
					p.Kill();
					Directory.Delete(sHome, true);
				}
			}
		}

		[Fact]
		public void SettingsAreReadFromTheServerWithTheirRules()
		{
			CRegistryAccess reg = StandIn.FreshRegistry();
			reg.SetStringRegistryValue("SignInClientGUID", Guid.NewGuid().ToString());
			CSignInSettings settings = new CSignInSettings();
			// With no TopWorkPlace in the registry, Load throws a user-message exception. Once
			// TopWorkPlace is set to 10, the same load succeeds.
			Assert.Throws<StaffExceptionUserMessage>(() => settings.Load(reg, StandIn.Dalc()));

			reg.SetStringRegistryValue("TopWorkPlace", "10");
			settings.Load(reg, StandIn.Dalc());

			Assert.Equal(10, settings.TopWorkPlaceID);
			// A blank AllowedWorkPlaceID falls back to the top workplace.
			Assert.Equal(10, settings.AllowedWorkPlaceID);
			Assert.Equal(InterfaceType.Keyboard, settings.InterfaceType);
			Assert.Equal(4, settings.TouchDigitCnt);
			Assert.True(settings.EnableBreaks);
			Assert.False(settings.SignAllOutOnClose);
			Assert.Equal(6, settings.TSignInUserControls.Count);
		}

		[Fact]
		public void MissingSettingsGiveTheirDefaults()
		{
			CSignInSettings settings = new CSignInSettings();
			// "1" reads as true. Values that cannot be parsed ("yes", "x") and keys that are
			// absent give the defaults: false, 0, Keyboard and the empty string.
			settings.loadSettingsFromXML(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(
				"<SignInSettingsDS><TSettings><sKey>EnableBreaks</sKey><sValue>1</sValue></TSettings>" +
				"<TSettings><sKey>ShowAccBreak</sKey><sValue>yes</sValue></TSettings>" +
				"<TSettings><sKey>TouchDigitCnt</sKey><sValue>x</sValue></TSettings>" +
				"<TSettings><sKey>InterfaceType</sKey><sValue>x</sValue></TSettings></SignInSettingsDS>")));

			Assert.True(settings.EnableBreaks);
			Assert.False(settings.ShowAccBreak);
			Assert.False(settings.UseOfflineSystem);
			Assert.Equal(0, settings.TouchDigitCnt);
			Assert.Equal(InterfaceType.Keyboard, settings.InterfaceType);
			Assert.Equal("", settings.FingerprintEnrollCode);
		}
	}
}
