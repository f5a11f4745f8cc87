/*
 * Tests CDALC, the client data cache and CSharedClientHelper against the server reached through
 * StandIn. The tests cover the connection test over both transports, login approval, how failures
 * are wrapped when the server cannot be reached, cache keys and expiry, and how an app server
 * address is chosen from registry values. Each test builds its own CDALC, cache or registry, so
 * the only state tests share is what the server keeps.
 */
using System;
using System.Data;
using System.Runtime.Remoting;
using RALVONO.Staff.ClientHelper;
using RALVONO.Staff.DALC;
using RALVONO.Staff.Shared;
using Xunit;

namespace RALVONO.Staff.Tests
{
	public class DalcTests
	{
		[Fact]
		public void ConnectionTestAnswersOnlineOverTcpAndGtcp()
		{
			Assert.Equal(2, StandIn.Dalc().TestConnection());
			// Both transports must return the same value, 2. This gtcp address is written out by
			// hand, so it passes only while the server listens on port 52731 with that .rem
			// object.
			Assert.Equal(2, new CDALC("gtcp://127.0.0.1:52731/AppServerV77si.rem", false).TestConnection());
		}

		[Fact]
		public void ApprovalByGuidAndByCode()
		{
			CDALC dalc = StandIn.Dalc();
			Guid guid = Guid.NewGuid();
			// A new Guid must be refused until AcceptLoginGuid registers it. The last assertion
			// depends on that call coming after the first check, and the pass-code checks run in
			// between.
			Assert.False(dalc.TryLoginGuid(guid));
			Assert.False(dalc.TryLoginPass("FORKERT"));
			Assert.True(dalc.TryLoginPass("GODKEND-4711"));
			dalc.AcceptLoginGuid(guid);
			Assert.True(dalc.TryLoginGuid(guid));
		}
	}

	public class DalcFailureTests
	{
		/// <summary>
		/// A server that cannot be reached is retried once, then reported to the caller.
		/// </summary>
		[Fact]
		public void ServerLostIsReportedAfterTheRetry()
		{
			// Nothing listens on port 1 of the loopback address, so every call fails in the
			// remoting layer. The failure must reach the caller as StaffExceptionDataLayer, with
			// the RemotingException kept as InnerException.
			CDALC dalc = new CDALC("tcp://127.0.0.1:1/AppServerV77si.rem", false);
			SignInDS ds = new SignInDS();
			StaffExceptionDataLayer ex = Assert.Throws<StaffExceptionDataLayer>(() => dalc.FillDataSet(ds, "ralvono_SignIn_GetWorkPlaces", new object[] { "@nWorkPlaceID", 10, "@bPlanPlace", false }, "VWorkPlaces"));
			Assert.IsType<RemotingException>(ex.InnerException);
			// EnforceConstraints must be true again after the failed fill, so the DataSet stays
			// usable even though the load stopped partway.
			Assert.True(ds.EnforceConstraints);
			Assert.Throws<StaffExceptionDataLayer>(() => dalc.ExecuteScalarObject("ralvono_QueServerTimeAdjusted", "@nWorkPlaceID", 10));
			DataTable changed = new DataTable("TChanged");
			changed.Columns.Add("nID", typeof(int));
			changed.Rows.Add(1);
			// CommitChanges with a one-row TChanged table must take the same wrapped failure path
			// as FillDataSet and ExecuteScalarObject.
			Assert.IsType<RemotingException>(Assert.Throws<StaffExceptionDataLayer>(() => dalc.CommitChanges(1, 10, changed)).InnerException);
		}

		[Fact]
		public void BatchQueryReportsTheServersOwnError()
		{
			CBatchQuerySession ses = new CBatchQuerySession();
			// The batch holds a single query with no parameters. The server's error comes back as
			// NotSupportedException itself, not wrapped in StaffExceptionDataLayer.
			ses.AddQuery(true, "ralvono_DoLogAction", new object[0]);
			Assert.Throws<NotSupportedException>(() => StandIn.Dalc().ExecuteBatchQuery(ses));
		}

		[Fact]
		public void CacheKeepsEntriesApartForItsMaxAge()
		{
			// Parameter boundaries must count in the key: joined as plain text, both {11, 1} and
			// {1, 11} would read "111", so the two keys must differ.
			Assert.NotEqual(CCacheItem.MakeCommandParamKey("c", new object[] { 11, 1 }), CCacheItem.MakeCommandParamKey("c", new object[] { 1, 11 }));
			// With a ten-minute maximum age, an entry added now must expire more than five minutes
			// after CDT.Now.
			CStaffDataCache cache = new CStaffDataCache(TimeSpan.FromMinutes(10), 10, 1);
			CCacheValue item = new CCacheValue("k", 1);
			cache.AddData(item);
			Assert.True(item.ExpireTime > CDT.Now.AddMinutes(5));
		}
	}

	public class ClientHelperTests
	{
		[Fact]
		public void SetAppServerCurrentChoosesAWorkingAddress()
		{
			// The address templates carry {1} and {2}, which GetCurrentUrlResolved fills from the
			// version. Address 1 names an object that does not exist, so the helper must skip it,
			// even though it is first in the preference list, and store 2 as current.
			CRegistryAccess reg = StandIn.FreshRegistry();
			reg.SetStringRegistryValue("AppServerUrl1", "tcp://127.0.0.1:{2}/Nowhere{1}.rem");
			reg.SetStringRegistryValue("AppServerUrl1Label", "Forkert");
			reg.SetStringRegistryValue("AppServerUrl2", "tcp://127.0.0.1:{2}/AppServer{1}.rem");
			reg.SetStringRegistryValue("AppServerUrl2Label", "Lokal");
			reg.SetStringRegistryValue("AppServerPreferenceList", "1,2");

			new CSharedClientHelper().SetAppServerCurrent(reg, StandIn.Version);

			CAppServerConnectionConfig config = new CAppServerConnectionConfig(reg);
			Assert.Equal(2, config.CurrentUrl);
			Assert.Equal(StandIn.Url, config.GetCurrentUrlResolved(StandIn.Version));
		}

		[Fact]
		public void SetAppServerCurrentRefusesWhenNoAddressWorks()
		{
			CRegistryAccess reg = StandIn.FreshRegistry();
			reg.SetStringRegistryValue("AppServerUrl1", "tcp://127.0.0.1:{2}/Nowhere{1}.rem");
			reg.SetStringRegistryValue("AppServerUrl1Label", "Forkert");
			reg.SetStringRegistryValue("AppServerPreferenceList", "1");

			// When the only listed address fails, SetAppServerCurrent throws StaffException
			// instead of storing anything.
			Assert.Throws<StaffException>(() => new CSharedClientHelper().SetAppServerCurrent(reg, StandIn.Version));
		}

		[Fact]
		public void CustomerIsCheckedAndItsRowsReachTheRegistry()
		{
			CRegistryAccess reg = StandIn.FreshRegistry();
			CSharedClientHelper helper = new CSharedClientHelper();
			// An unknown customer ID is refused and a known one accepted.
			// UpdateRegistryWithWebserviceData then writes that customer's server address and
			// preference list into the registry.
			Assert.False(helper.CheckCustomerID(reg, "org", "ukendt"));
			Assert.True(helper.CheckCustomerID(reg, "org", "kunde1"));

			reg.SetStringRegistryValue("TopWorkPlace", "20");
			helper.UpdateRegistryWithWebserviceData(reg, "org", "kunde1");

			Assert.Equal("gtcp://127.0.0.1:{2}/AppServer{1}.rem", reg.GetStringRegistryValue("AppServerUrl1"));
			Assert.Equal("1", reg.GetStringRegistryValue("AppServerPreferenceList"));
			// A TopWorkPlace already set is kept.
			Assert.Equal("20", reg.GetStringRegistryValue("TopWorkPlace"));
		}
	}
}
