using System;
using System.Data;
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
	}
}
