/*
 * Checks two rules on shared objects: CSignInContainer counts break time only once a break ends,
 * and CSignInSettings loaded from registry and server compares equal only to a copy whose rows all
 * match.
 */
using System;
using System.IO;
using System.Text;
using RALVONO.Staff.StaffSignIn;
using Xunit;

namespace RALVONO.Staff.Tests
{
	/// <summary>
	/// The rules the sign-in jobs rest on, through CSignInContainer and CSignInSettings.
	/// </summary>
	public class RuleTests
	{
		[Fact]
		public void BreakLengthIsCachedUntilTheBreakEnds()
		{
			Kiosk.SignAllOut();
			CSignInContainer c = Kiosk.App.Container;
			c.CreateNewSignIn("1002", Guid.NewGuid(), 10, 10, 1, 1);
			CSignIn si = c.GetUpdatedSignInWithCode("1002", 10);
			si.StartBreak();
			// Moving dtBegin back 25 minutes on the server leaves the cached length at 0 while the
			// break runs. Ending the break makes GetAccumulatedBreaklength return the 25 minutes.
			Assert.Equal(0, c.GetAccumulatedBreaklength(si.ID));

			Kiosk.Sql("UPDATE TSignInBreaks SET dtBegin = dtBegin - INTERVAL @m MINUTE WHERE nSignInID = @id", "@m", 25, "@id", si.ID);
			Assert.Equal(0, c.GetAccumulatedBreaklength(si.ID));

			c.GetUpdatedSignInWithCode("1002", 10).EndBreak();
			Assert.Equal(25, c.GetAccumulatedBreaklength(si.ID));
		}

		[Fact]
		public void AppSettingsWinAndSettingsCompareByEveryRow()
		{
			CSignInSettings server = new CSignInSettings();
			server.Load(Kiosk.App.Registry, Kiosk.App.DALC);
			// ShowAccBreak is True on the server and False in the tests' App.config.
			Assert.False(server.ShowAccBreak);
			// A key only the server's settings contain must appear in the XML, so server rows are
			// written out along with the settings read from the app.
			Assert.Contains("<sKey>StaffTestsOnly</sKey>", server.getSettingsInXML());

			string sXml = server.getSettingsInXML();
			CSignInSettings copy = new CSignInSettings();
			copy.loadSettingsFromXML(new MemoryStream(Encoding.UTF8.GetBytes(sXml)));
			// A copy loaded from the XML equals the original. Changing the text of one row is
			// enough to make Equals false.
			Assert.True(server.Equals(copy));
			Assert.Equal(server.TouchDigitCnt, copy.TouchDigitCnt);

			CSignInSettings changed = new CSignInSettings();
			changed.loadSettingsFromXML(new MemoryStream(Encoding.UTF8.GetBytes(sXml.Replace("Jeg har læst dagens besked", "Ny tekst"))));
			Assert.False(server.Equals(changed));
		}
	}
}
