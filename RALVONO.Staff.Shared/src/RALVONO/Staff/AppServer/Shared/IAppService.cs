using System.Collections;
using System.Data;

namespace RALVONO.Staff.AppServer.Shared
{
	/// <summary>
	/// Operations an application server exposes: SQL queries and batches, DIU commits, blob
	/// storage, mail and SMS, server jobs, fingerprint matching, reports, plan recalculation, plan
	/// exchange requests and bids, and login. Tables in query results cross the interface as byte
	/// arrays; DataTable appears only in the report-center methods. Query methods come in pairs,
	/// one taking a ready SQL string and one taking a command plus an object[] of parameters.
	/// StartServerJob returns an int of the kind the job state and cancel methods take as nJobID.
	/// </summary>
	public interface IAppService
	{
		void Initialize();
		int GetStatus();
		void ProvokeError();
		
		// Query.
		byte[] FillTable(byte[] dt, string sSQL);
		/// <summary>
		/// Overload that separates the command from its parameter values instead of taking one SQL
		/// string.
		/// </summary>
		byte[] FillTable(byte[] dt, string sCommand, object[] parameters);
		byte[] FillDataSet(string sType, string sCommand, object[] parameters, string[] sTables);
		object ExecuteScalarObject(string sSQL);
		object ExecuteScalarObject(string sCommand, object[] parameters);
		int ExecuteNonQuery(string sSQL);
		int ExecuteNonQuery(string sCommand, object[] parameters);
		/// <summary>
		/// Only a command-plus-parameters form exists for the master variant.
		/// </summary>
		int ExecuteNonQueryOnMaster(string sCommand, object[] parameters);
		/// <summary>
		/// The batch is an untyped ArrayList, so element types are checked only at run time;
		/// ExecuteQueryBatch2 below carries the batch and its result as byte arrays instead.
		/// </summary>
		CBatchQueryResult ExecuteQueryBatch(ArrayList batch);
        byte[] ExecuteQueryBatch2(byte[] batch);
		
		// DIU.
		CDIUResult CommitDIURequest(ArrayList items);
		/// <summary>
		/// Overload that passes a user ID and a work place ID along with the items.
		/// </summary>
		CDIUResult CommitDIURequest(int nUserID, int nWorkPlaceID, ArrayList items);

		// Blob.
		byte[] LoadBlob(string sBlobTable, string sIDCol, string sBlobCol, int nBlobID);
		int InsertBlob(string sBlobTable, string sIDCol, string sBlobCol, byte[] btsStream);
		void ReplaceBlob(int nBlobID, string sBlobTable, string sIDCol, string sBlobCol, byte[] btsStream);
		byte[] LoadMergedContractBlob(int nEmpID, int nEmploymentID, int nContractID);
		/// <summary>
		/// Adds a bConvert switch to the three-ID overload above.
		/// </summary>
		byte[] LoadMergedContractBlob(int nEmpID, int nEmploymentID, int nContractID, bool bConvert);
		
		// Mail & SMS.
		void SendMail(CMailRequest req);
		CSMSResult SendSMS(CSMSRequest req);
		
		// ServerJob.
		int StartServerJob();
		CServerJobState GetServerJobState(int nJobID);
		void CancelServerJob(int nJobID);

		// Fingerprint.
		CMatchFingerprintResult MatchFingerprint(int nWorkPlaceID, int nMatchingThreshold, byte[] btsTemplate);
		/// <summary>
		/// Same parameters and result type as MatchFingerprint, for a second matching method.
		/// </summary>
		CMatchFingerprintResult MatchFingerprintSecuGen(int nWorkPlaceID, int nMatchingThreshold, byte[] btsTemplate);
		
		// Rejse og Sygdom.
		void BeginRSIResolveProcedure(int workplaceID);

		//Report Center
		DataTable GetParametersForServerReport(int reportID);
		/// <summary>
		/// Takes the parameters as a DataTable, of the kind GetParametersForServerReport returns,
		/// and returns the built report as bytes; the font size is passed as a string.
		/// </summary>
		byte[] buildReport(int reportID, DataTable parameters, string fontfamily, string fontSize);

        //Plans
        CPlansChangeResult AfterPlanChanges(CPlansRange pr);
        /// <summary>
        /// Like AfterPlanChanges and UpdateAllDerivedData, takes a CPlansRange.
        /// </summary>
        void UpdateDayPlanNorms(CPlansRange pr);
        void UpdateAllDerivedData(CPlansRange pr);

        // Flex
        bool CreatePlantypeRequest(int nEmpID, int nPlanTypeID, int ndBegin, int ndEnd);

        // Plan exchange (Flexiteret).
        bool CreatePlanExchangeRequest(int nDayPlanExtraID, int nUserID, int nGroupFilter, int nFunctionFilter, int nQualFilter);
        bool CreateMissingPlanOffer(int nMissingPlanID, int nUserID, int nGroupFilter, int nFunctionFilter, int nQualFilter);
        bool DeleteRequest(int nRequestID, int nUserID);
        bool BidOrUnbidOnRequest(int nRequestID, int nEmpID, int nUserID);
        bool ApproveBid(int nRequestBidID, int nRequestID, int nUserID);
        bool DenyBid(int nRequestBidID, int nRequestID, int nUserID);
        bool DeleteBid(int nRequestBidID, int nRequestID, int nUserID);
        bool ApproveRequest(int nRequestID, int nUserID);
        bool DenyRequest(int nRequestID, int nUserID);

        // Login.
        int AttemptLogin(string sLoginData, ref int nUserID);
	}
}
