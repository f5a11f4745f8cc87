// STAND-IN: the application server that the sign-in client reaches through .NET Remoting. It is
// not the product's server: it serves IAppService and IClientConfigService on 127.0.0.1 and hands
// every call to MariaDB (staff.sql holds the schema, procedures and seed data). Only the members
// the client calls are implemented; the others throw NotSupportedException.
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Text;
using System.Threading;
using MySqlConnector;
using RALVONO.Staff.AppServer.Shared;
using RALVONO.Staff.Shared;

namespace RALVONO.Staff.AppServer.StandIn
{
	public static class Program
	{
		/// <summary>
		/// Environment: STAFF_DB (connection string), STAFF_APPSERVER_PORT (default 52731).
		/// </summary>
		public static void Main()
		{
			string sPort = Environment.GetEnvironmentVariable("STAFF_APPSERVER_PORT") ?? "52731";
			Database.ConnectionString = Environment.GetEnvironmentVariable("STAFF_DB")
				?? "Server=127.0.0.1;Port=3307;User ID=staff;Password=staff;Database=staff";
			Hashtable props = new Hashtable();
			props["name"] = "StaffStandIn";
			props["port"] = int.Parse(sPort);
			props["bindTo"] = "127.0.0.1";
			BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
			server.TypeFilterLevel = TypeFilterLevel.Full;
			ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), server), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(AppService), "AppServerV77si.rem", WellKnownObjectMode.Singleton);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(ClientConfigService), "ClientConfigService.rem", WellKnownObjectMode.Singleton);
			Console.WriteLine("Stand-in app server listening on tcp://127.0.0.1:" + sPort);
			Thread.Sleep(Timeout.Infinite);
		}
	}

	internal static class Database
	{
		public static string ConnectionString;

		public static MySqlConnection Open()
		{
			MySqlConnection con = new MySqlConnection(ConnectionString);
			con.Open();
			return con;
		}

		/// <summary>
		/// A call of the stored procedure sCommand with the client's "@name", value pairs.
		/// </summary>
		public static MySqlCommand Procedure(MySqlConnection con, string sCommand, object[] parameters)
		{
			MySqlCommand cmd = new MySqlCommand(sCommand, con);
			cmd.CommandType = CommandType.StoredProcedure;
			for (int i = 0; parameters != null && i + 1 < parameters.Length; i += 2)
				cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
			return cmd;
		}

		public static MySqlCommand Sql(MySqlConnection con, string sSQL, params object[] parameters)
		{
			MySqlCommand cmd = Procedure(con, sSQL, parameters);
			cmd.CommandType = CommandType.Text;
			return cmd;
		}
	}

	public class AppService : MarshalByRefObject, IAppService
	{
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// 2 when the database answers, 1 when it does not.
		/// </summary>
		public int GetStatus()
		{
			try
			{
				using (MySqlConnection con = Database.Open())
					Database.Sql(con, "SELECT 1").ExecuteScalar();
				return 2;
			}
			catch (MySqlException)
			{
				return 1;
			}
		}

		public byte[] FillTable(byte[] dt, string sSQL)
		{
			DataTable table = CDatasetUtils.DecompressDataTable(dt);
			using (MySqlConnection con = Database.Open())
			using (MySqlDataReader rd = Database.Sql(con, sSQL).ExecuteReader())
				table.Load(rd);
			return CDatasetUtils.CompressDataTable(table);
		}

		/// <summary>
		/// The result sets of the procedure fill the tables sTables in order.
		/// </summary>
		public byte[] FillDataSet(string sType, string sCommand, object[] parameters, string[] sTables)
		{
			DataSet ds = CDatasetUtils.CreateDataset(sType);
			ds.EnforceConstraints = false;
			DataTable[] tables = new DataTable[sTables.Length];
			for (int i = 0; i < sTables.Length; i++)
				tables[i] = ds.Tables[sTables[i]];
			using (MySqlConnection con = Database.Open())
			using (MySqlDataReader rd = Database.Procedure(con, sCommand, parameters).ExecuteReader())
				ds.Load(rd, LoadOption.OverwriteChanges, tables);
			return CDatasetUtils.CompressDataSet(ds);
		}

		public object ExecuteScalarObject(string sCommand, object[] parameters)
		{
			using (MySqlConnection con = Database.Open())
				return Database.Procedure(con, sCommand, parameters).ExecuteScalar();
		}

		public int ExecuteNonQuery(string sCommand, object[] parameters)
		{
			using (MySqlConnection con = Database.Open())
				return Database.Procedure(con, sCommand, parameters).ExecuteNonQuery();
		}

		public int InsertBlob(string sBlobTable, string sIDCol, string sBlobCol, byte[] btsStream)
		{
			using (MySqlConnection con = Database.Open())
				return Convert.ToInt32(Database.Sql(con, "INSERT INTO " + Quote(sBlobTable) + " (" + Quote(sBlobCol) + ") VALUES (@data); SELECT LAST_INSERT_ID();",
					"@data", btsStream).ExecuteScalar());
		}

		private static string Quote(string sIdentifier)
		{
			return "`" + sIdentifier.Replace("`", "``") + "`";
		}

		/// <summary>
		/// Compares the template with the stored fingerprints of the workplace's employees; a
		/// template matches a stored one with the same FIR text.
		/// </summary>
		public CMatchFingerprintResult MatchFingerprint(int nWorkPlaceID, int nMatchingThreshold, byte[] btsTemplate)
		{
			CMatchFingerprintResult res = new CMatchFingerprintResult();
			string sTemplate = Encoding.UTF8.GetString(btsTemplate).Trim();
			using (MySqlConnection con = Database.Open())
			using (MySqlDataReader rd = Database.Sql(con,
				"SELECT DISTINCT e.sSignInCode, b.data FROM TEmpFingerprints p JOIN TBlobs b ON b.nBlobID = p.nBlobID " +
				"JOIN TEmployees e ON e.nEmpID = p.nEmpID JOIN TEmpWorkPlaces w ON w.nEmpID = p.nEmpID " +
				"JOIN TWorkPlace_Flattened f ON f.nChildID = w.nWorkPlaceID WHERE f.nParentID = @nWorkPlaceID AND e.bDeleted = 0",
				"@nWorkPlaceID", nWorkPlaceID).ExecuteReader())
			{
				while (rd.Read())
					if (Encoding.UTF8.GetString((byte[])rd["data"]).Trim() == sTemplate)
					{
						res.sMatchCode = rd.GetString(0);
						break;
					}
			}
			return res;
		}

		public CMatchFingerprintResult MatchFingerprintSecuGen(int nWorkPlaceID, int nMatchingThreshold, byte[] btsTemplate)
		{
			return MatchFingerprint(nWorkPlaceID, nMatchingThreshold, btsTemplate);
		}

		/// <summary>
		/// Turns the workplace's uploaded offline entries into sign-ins, breaks and sign-outs.
		/// </summary>
		public void BeginRSIResolveProcedure(int workplaceID)
		{
			ExecuteNonQuery("ralvono_SignIn_ResolveOfflineEntries", new object[] { "@nWorkPlaceID", workplaceID });
		}

		public void Initialize() { throw new NotSupportedException(); }
		public void ProvokeError() { throw new NotSupportedException(); }
		public byte[] FillTable(byte[] dt, string sCommand, object[] parameters) { throw new NotSupportedException(); }
		public object ExecuteScalarObject(string sSQL) { throw new NotSupportedException(); }
		public int ExecuteNonQuery(string sSQL) { throw new NotSupportedException(); }
		public int ExecuteNonQueryOnMaster(string sCommand, object[] parameters) { throw new NotSupportedException(); }
		public CBatchQueryResult ExecuteQueryBatch(ArrayList batch) { throw new NotSupportedException(); }
		public byte[] ExecuteQueryBatch2(byte[] batch) { throw new NotSupportedException(); }
		public CDIUResult CommitDIURequest(ArrayList items) { throw new NotSupportedException(); }
		public CDIUResult CommitDIURequest(int nUserID, int nWorkPlaceID, ArrayList items) { throw new NotSupportedException(); }
		public byte[] LoadBlob(string sBlobTable, string sIDCol, string sBlobCol, int nBlobID) { throw new NotSupportedException(); }
		public void ReplaceBlob(int nBlobID, string sBlobTable, string sIDCol, string sBlobCol, byte[] btsStream) { throw new NotSupportedException(); }
		public byte[] LoadMergedContractBlob(int nEmpID, int nEmploymentID, int nContractID) { throw new NotSupportedException(); }
		public byte[] LoadMergedContractBlob(int nEmpID, int nEmploymentID, int nContractID, bool bConvert) { throw new NotSupportedException(); }
		public void SendMail(CMailRequest req) { throw new NotSupportedException(); }
		public CSMSResult SendSMS(CSMSRequest req) { throw new NotSupportedException(); }
		public int StartServerJob() { throw new NotSupportedException(); }
		public CServerJobState GetServerJobState(int nJobID) { throw new NotSupportedException(); }
		public void CancelServerJob(int nJobID) { throw new NotSupportedException(); }
		public DataTable GetParametersForServerReport(int reportID) { throw new NotSupportedException(); }
		public byte[] buildReport(int reportID, DataTable parameters, string fontfamily, string fontSize) { throw new NotSupportedException(); }
		public CPlansChangeResult AfterPlanChanges(CPlansRange pr) { throw new NotSupportedException(); }
		public void UpdateDayPlanNorms(CPlansRange pr) { throw new NotSupportedException(); }
		public void UpdateAllDerivedData(CPlansRange pr) { throw new NotSupportedException(); }
		public bool CreatePlantypeRequest(int nEmpID, int nPlanTypeID, int ndBegin, int ndEnd) { throw new NotSupportedException(); }
		public bool CreatePlanExchangeRequest(int nDayPlanExtraID, int nUserID, int nGroupFilter, int nFunctionFilter, int nQualFilter) { throw new NotSupportedException(); }
		public bool CreateMissingPlanOffer(int nMissingPlanID, int nUserID, int nGroupFilter, int nFunctionFilter, int nQualFilter) { throw new NotSupportedException(); }
		public bool DeleteRequest(int nRequestID, int nUserID) { throw new NotSupportedException(); }
		public bool BidOrUnbidOnRequest(int nRequestID, int nEmpID, int nUserID) { throw new NotSupportedException(); }
		public bool ApproveBid(int nRequestBidID, int nRequestID, int nUserID) { throw new NotSupportedException(); }
		public bool DenyBid(int nRequestBidID, int nRequestID, int nUserID) { throw new NotSupportedException(); }
		public bool DeleteBid(int nRequestBidID, int nRequestID, int nUserID) { throw new NotSupportedException(); }
		public bool ApproveRequest(int nRequestID, int nUserID) { throw new NotSupportedException(); }
		public bool DenyRequest(int nRequestID, int nUserID) { throw new NotSupportedException(); }
		public int AttemptLogin(string sLoginData, ref int nUserID) { throw new NotSupportedException(); }
	}

	public class ClientConfigService : MarshalByRefObject, IClientConfigService
	{
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public bool CheckCustomer(string sOrganization, string sCustomer)
		{
			using (MySqlConnection con = Database.Open())
				return Convert.ToInt32(Database.Sql(con, "SELECT COUNT(*) FROM TCustomers WHERE sOrganization = @org AND sCustomer = @customer",
					"@org", sOrganization, "@customer", sCustomer).ExecuteScalar()) > 0;
		}

		/// <summary>
		/// The (key, value) rows the customer's client writes into its registry.
		/// </summary>
		public DataTable GetCustomerData(string sOrganization, string sCustomer)
		{
			DataTable dt = new DataTable("TCustomerConfig");
			using (MySqlConnection con = Database.Open())
			using (MySqlDataReader rd = Database.Sql(con, "SELECT sKey, sValue FROM TCustomerConfig WHERE sOrganization = @org AND sCustomer = @customer",
				"@org", sOrganization, "@customer", sCustomer).ExecuteReader())
				dt.Load(rd);
			return dt;
		}
	}
}
