using System;
using System.Data;
using System.IO;
using RALVONO.Staff.AppServer.Shared;
using RALVONO.Staff.Shared;
using Xunit;

namespace RALVONO.Staff.Tests
{
	public class SharedTests
	{
		[Fact]
		public void SignInDataSetComesThroughCompressionWhole()
		{
			SignInDS ds = new SignInDS();
			SignInDS.VSignInsRow rw = ds.VSignIns.NewVSignInsRow();
			rw.ItemArray = new object[] { 7, 3, "Anne Hansen", 20261214, (short)480, (byte)SignInStatus.OnBreak, false, "1001", 3, 12 };
			ds.VSignIns.AddVSignInsRow(rw);
			ds.VSignInBreaks.Rows.Add(41, 7, (short)600);
			ds.VStatus.Rows.Add(new DateTime(2026, 12, 14, 10, 0, 0));

			SignInDS back = (SignInDS)CDatasetUtils.DecompressDataSet(CDatasetUtils.CompressDataSet(ds));

			Assert.Equal("SignInDS", back.DataSetName);
			SignInDS.VSignInsRow got = back.VSignIns.FindBynSignInID(7);
			Assert.Equal(rw.ItemArray, got.ItemArray);
			Assert.Same(got, back.VSignIns.GetSignInsRowByCode("1001"));
			Assert.Null(back.VSignIns.GetSignInsRowByCode("9999"));
			SignInDS.VSignInBreaksRow[] breaks = got.GetVSignInBreaksRows();
			Assert.Single(breaks);
			Assert.Equal(41, breaks[0].nSignInBreakID);
			Assert.Equal((short)600, breaks[0].ntBegin);
			Assert.Equal(new DateTime(2026, 12, 14, 10, 0, 0), back.VStatus[0].dtLastCheck);
		}

		[Fact]
		public void OfflineActionsWrittenAsXmlReadBack()
		{
			SignInOfflineDS ds = new SignInOfflineDS();
			SignInOfflineDS.TOfflineActionsRow row = ds.TOfflineActions.NewTOfflineActionsRow();
			Guid guid = Guid.NewGuid();
			row.nOfflineActionID = -1;
			row.bCompleted = false;
			row.dtActionTime = new DateTime(2026, 12, 14, 8, 5, 0);
			row.nInterpretCnt = 0;
			row.nActionType = (byte)SignInOfflineActionType.BREAK_START;
			row.dtOfflineBeginTime = new DateTime(2026, 12, 14, 8, 0, 0);
			row.guidSignInClient = guid;
			row.nEmpID = 3;
			row.SetnFingerprintIDNull();
			row.nWorkFunctionID = 1;
			row.sClientVersion = "1.0.0.0";
			row.nWorkplaceID = 10;
			ds.TOfflineActions.AddTOfflineActionsRow(row);
			ds.OfflineVariables.AddOfflineVariablesRow(ds.OfflineVariables.NewOfflineVariablesRow());

			SignInOfflineDS back = new SignInOfflineDS();
			back.ReadXml(new StringReader(ds.GetXml()));

			SignInOfflineDS.TOfflineActionsRow[] rows = (SignInOfflineDS.TOfflineActionsRow[])back.TOfflineActions.Select("nEmpID=3");
			Assert.Single(rows);
			Assert.Equal((byte)SignInOfflineActionType.BREAK_START, rows[0].nActionType);
			Assert.Equal(guid, rows[0].guidSignInClient);
			Assert.Equal(row.dtActionTime, rows[0].dtActionTime);
			Assert.True(rows[0].IsNull("nFingerprintID"));
			Assert.Equal(10, rows[0].nWorkplaceID);
			Assert.True(back.OfflineVariables[0].IsdtOfflineBeginTimeNull());
		}
	}
}
