/*
 * Tests utility code from the Shared assemblies: DataSet compression round trips, SQL text with
 * parameters, row lookups that skip deleted rows, view filters, converters, parent chains,
 * interval lists, registry values in a category, and file encryption. Each test builds its own
 * data; only SqlTextTakesItsValuesSafely runs a query on the server, through Kiosk.Sql.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Security.Cryptography;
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
			// The sign-in row has ID 7 and code 1001. Two breaks belong to it, and the second is
			// deleted after AcceptChanges, so only break 41 may come back after the round trip.
			rw.ItemArray = new object[] { 7, 3, "Anne Hansen", 20261214, (short)480, (byte)SignInStatus.OnBreak, false, "1001", 3, 12 };
			ds.VSignIns.AddVSignInsRow(rw);
			ds.VSignInBreaks.Rows.Add(41, 7, (short)600);
			ds.VSignInBreaks.Rows.Add(42, 7, (short)610);
			ds.VStatus.Rows.Add(new DateTime(2026, 12, 14, 10, 0, 0));
			ds.AcceptChanges();
			ds.VSignInBreaks.Rows[1].Delete();

			// The result must come back as a SignInDS with its name, rows, code lookup and
			// relation to the break rows intact.
			SignInDS back = (SignInDS)CDatasetUtils.DecompressDataSet(CDatasetUtils.CompressDataSet(ds));

			Assert.Equal("SignInDS", back.DataSetName);
			SignInDS.VSignInsRow got = back.VSignIns.FindBynSignInID(7);
			Assert.Equal(rw.ItemArray, got.ItemArray);
			// The code lookup returns the same row object that FindBynSignInID returned, and null
			// for a code with no row.
			Assert.Same(got, back.VSignIns.GetSignInsRowByCode("1001"));
			Assert.Null(back.VSignIns.GetSignInsRowByCode("9999"));
			SignInDS.VSignInBreaksRow[] breaks = got.GetVSignInBreaksRows();
			Assert.Single(breaks);
			Assert.Equal(41, breaks[0].nSignInBreakID);
			Assert.Equal((short)600, breaks[0].ntBegin);
			Assert.Equal(new DateTime(2026, 12, 14, 10, 0, 0), back.VStatus[0].dtLastCheck);

			// A table of a name the list does not know travels with its schema.
			DataTable dt = new DataTable("TNamed");
			dt.Columns.Add("n", typeof(int));
			dt.Rows.Add(5);
			Assert.Equal(5, CDatasetUtils.DecompressDataTable(CDatasetUtils.CompressDataTable(dt)).Rows[0]["n"]);
		}

		[Fact]
		public void SqlTextTakesItsValuesSafely()
		{
			object[] parameters;
			// The name with an apostrophe goes in as a parameter, not as text. The query on the
			// server must return 1 for the two names given.
			string sSQL = CDataUtils.GetSelectSQL("TEmployees", "sName", new ArrayList { "O'Brien", "Anne Hansen" }, out parameters);
			Assert.Equal(1, Convert.ToInt32(Kiosk.Sql(sSQL, parameters)));

			DataTable dt = new DataTable();
			dt.Columns.Add("sKey", typeof(string));
			dt.PrimaryKey = new[] { dt.Columns[0] };
			DataRow rw = dt.Rows.Add("O'Brien");
			// GetKeyExpression must build a filter that Select can parse with the apostrophe in
			// the key, and that filter must find the same row.
			Assert.Same(rw, dt.Select(CDataUtils.GetKeyExpression(dt, rw))[0]);
		}

		[Fact]
		public void RowHelpersPassOverDeletedAndMissingRows()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("nID", typeof(int));
			dt.Columns.Add("sName", typeof(string));
			dt.PrimaryKey = new[] { dt.Columns[0] };
			dt.Rows.Add(1, "a");
			DataRow b = dt.Rows.Add(2, "b");
			dt.AcceptChanges();
			dt.Rows[0].Delete();

			// Row 1 was deleted after AcceptChanges. FindRow by name or by two columns still
			// returns row 2, and CreateNewDefaultRow returns a row not yet added to the table.
			Assert.Same(b, CDataUtils.FindRow(dt, "sName", "b"));
			Assert.Same(b, CDataUtils.FindRow(dt, dt.Columns[0], 2, dt.Columns[1], "b"));
			Assert.Equal(DataRowState.Detached, CDataUtils.CreateNewDefaultRow(dt, 1).RowState);
		}

		[Fact]
		public void DefaultViewFilterKeepsTheCallersOrCondition()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("A", typeof(int));
			dt.Columns.Add("B", typeof(int));
			dt.Rows.Add(1, 0);
			dt.Rows.Add(2, 1);
			dt.Rows.Add(3, 1);
			dt.DefaultView.RowFilter = "B=1";

			// The view's filter B=1 keeps rows 2 and 3. The caller's OR must be combined with it
			// as one group, leaving only A=2, so a single entry comes back.
			Assert.Single(ValueLabel.MakeArray(dt, "A=1 OR A=2", true, "A", "B"));
			Assert.Single(ValueLabel.MakeList(dt, "A=1 OR A=2", true, "A", "B"));
		}

		[Fact]
		public void ConvertersGiveTheirDefaultForTextThatIsNoNumber()
		{
			// Text that is not a number gives the default, 7, from each converter.
			Assert.Equal(7, CConvertUtils.ToInt("x", 0, 10, 7));
			Assert.Equal((short)7, CConvertUtils.ToShort("x", 7));
			Assert.Equal((short)7, CConvertUtils.ToShort("x", 0, 10, 7));
			Assert.Equal("a", CStringUtils.CombineNonEmptyStrings(", ", "", "a"));
		}

		[Fact]
		public void ChainsListsAndIntervalsKeepTheirOrder()
		{
			DataTable rel = new DataTable();
			rel.Columns.Add("nKey", typeof(int));
			rel.Columns.Add("nParent", typeof(int));
			rel.Rows.Add(1, 2);
			rel.Rows.Add(2, 3);
			// Key 1 has parent 2, and 2 has parent 3. The chain comes back root first as 3, 2, 1.
			Assert.Equal(new object[] { 3, 2, 1 }, CHierarchiResolver.GetMultiParentChain(rel, rel.Columns[0], 1, rel.Columns[1], true).ToArray());

			ArrayList pairs = new ArrayList { new CObjectPair(2, "b"), new CObjectPair(1, "a") };
			// The pairs are sorted by Object1, so the pair with 1 moves to the front.
			pairs.Sort();
			Assert.Equal(1, ((CObjectPair)pairs[0]).Object1);

			CIntervalList list = new CIntervalList();
			list[8] = "White";
			list[20] = "Red";
			list[24] = "Green";
			// With keys 8, 20 and 24, the test expects true for 10 to 22 and for 5 to 9, and false
			// for 10 to 20. RemoveAllFromKey(5) must remove every key, since all are above 5.
			Assert.True(list.IsAnyIntervalInside(10, 22));
			Assert.True(list.IsAnyIntervalInside(5, 9));
			Assert.False(list.IsAnyIntervalInside(10, 20));
			list.RemoveAllFromKey(5);
			Assert.Empty(list);
		}

		[Fact]
		public void RegistryValueInACategoryIsDeleted()
		{
			CRegistryAccess reg = StandIn.FreshRegistry();
			// After the delete, reading the value with default "d" must give an empty string.
			reg.SetStringRegistryValue("Kategori", "Noegle", "v");
			reg.DeleteRegistryKey("Kategori", "Noegle");
			Assert.Equal("", reg.GetStringRegistryValue("Kategori", "Noegle", "d"));
		}

		[Fact]
		public void FileDecryptedWithAWrongPasswordIsReleased()
		{
			string sIn = Path.GetTempFileName(), sEnc = Path.GetTempFileName(), sOut = Path.GetTempFileName();
			File.WriteAllText(sIn, "hemmelig tekst");
			EncDec.Encrypt(sIn, sEnc, "rigtig");
			// Decrypting with the wrong password must throw CryptographicException or a subclass.
			// Opening both files afterwards with FileShare.None works only if Decrypt released
			// them despite the exception.
			Assert.ThrowsAny<CryptographicException>(() => EncDec.Decrypt(sEnc, sOut, "forkert"));
			new FileStream(sEnc, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
			new FileStream(sOut, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
			foreach (string s in new[] { sIn, sEnc, sOut })
				File.Delete(s);
		}
	}
}
