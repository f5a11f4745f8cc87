using System;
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
			Assert.Equal(2, new CDALC("gtcp://127.0.0.1:52731/AppServerV77si.rem", false).TestConnection());
		}

		[Fact]
		public void ApprovalByGuidAndByCode()
		{
			CDALC dalc = StandIn.Dalc();
			Guid guid = Guid.NewGuid();
			Assert.False(dalc.TryLoginGuid(guid));
			Assert.False(dalc.TryLoginPass("FORKERT"));
			Assert.True(dalc.TryLoginPass("GODKEND-4711"));
			dalc.AcceptLoginGuid(guid);
			Assert.True(dalc.TryLoginGuid(guid));
		}
	}

	public class ClientHelperTests
	{
		[Fact]
		public void SetAppServerCurrentChoosesAWorkingAddress()
		{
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

			Assert.Throws<StaffException>(() => new CSharedClientHelper().SetAppServerCurrent(reg, StandIn.Version));
		}

		[Fact]
		public void CustomerIsCheckedAndItsRowsReachTheRegistry()
		{
			CRegistryAccess reg = StandIn.FreshRegistry();
			CSharedClientHelper helper = new CSharedClientHelper();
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
