/*
 * Wraps a CRemotingClient, which is created either for a broker URL or for a local IAppService,
 * and is the single entry point through which clients read from and write to the database. Most
 * calls raise ServerRequestBegin before going to the client and ServerRequestEnd after it returns,
 * and the read methods record how long the last request took. An optional CStaffDataCache, created
 * only by CreateCache, holds command results for the cached table and scalar reads. Commits and
 * login by password reset that cache, so later reads go back to the server. Until CreateCache is
 * called, every cache step is skipped and every read reaches the server.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using RALVONO.Staff.AppServer.Shared;
using RALVONO.Staff.Shared;

namespace RALVONO.Staff.DALC
{
	/// <summary>
	/// The data access layer class.
	/// This class implements methods that allow the Data Access Layer clients 
	/// to access the database through a broker (remote or local).
	/// </summary>
	public class CDALC
	{
		#region Members

		//TimeSpan member to hold the time needed for the last server query execution
		private TimeSpan _tsLastRequest = new TimeSpan(0);

		/// <summary>
		/// The time that the last request took to execute
		/// </summary>
		public TimeSpan LastRequestTimeSpan
		{
			// Only a successful server call in GetDataTable, FillTables or FillDataSet updates
			// this value. Cache hits, scalar calls, commits and all other calls leave the previous
			// value in place.
			get { return _tsLastRequest; }
			set {  _tsLastRequest = value; }
		}

		//the query result cache
		private CStaffDataCache	_cache = null;

		//the remoting client to the broker
		private CRemotingClient	_remotingClient = null;

		/// <summary>
		/// Calls made directly on this client bypass the begin and end events, the cache and the
		/// request timing that this class adds.
		/// </summary>
		public CRemotingClient RemotingClient
		{
			get { return _remotingClient; }
		}
		
		#endregion	

		#region Events

		/// <summary>
		/// Raised when a request to the server begins.
		/// </summary>
		public event EventHandler ServerRequestBegin;

		/// <summary>
		/// Raised when a request to the server ends.
		/// </summary>
		public event EventHandler ServerRequestEnd;

		private void OnServerRequestBegin()
		{
			// With no subscribers the event field is null, so it is checked before raising; both
			// event raisers follow this pattern.
			if (ServerRequestBegin != null)
				ServerRequestBegin(this, new EventArgs());
		}

		private void OnServerRequestEnd()
		{
			if (ServerRequestEnd != null)
				ServerRequestEnd(this, new EventArgs());
		}

		#endregion
	
		#region Constructors
		/// <summary>
		/// Constructor for remote broker based DALC.
		/// </summary>
		/// <param name="sAppServerUrl">The remote broker url</param>
		/// <param name="bInitialize">Whether to initialize the remoting client.</param>
		public CDALC(string sAppServerUrl, bool bInitialize)
		{
			// Initialize is called here only when bInitialize is true. The local constructor never
			// calls it.
			_remotingClient = CRemotingClient.CreateRemote(sAppServerUrl);
			
			if (bInitialize) _remotingClient.Initialize();
		}
		
		/// <summary>
		/// Constructor for UIBroker based DALC.
		/// </summary>
		/// <param name="serv">The local AppService instance.</param>
		public CDALC(IAppService serv)
		{
			// Builds a client over an in-process service instead of a URL; everything else in the
			// class behaves the same for both constructors.
			_remotingClient = CRemotingClient.CreateLocal(serv);
		}
		#endregion
		#region Cache management methods
		/// <summary>
		/// Check if the data cache is valid. 
		/// Invalid caches are automatically deleted.
		/// </summary>
		public void CheckCacheState()
		{
			// _cache stays null until CreateCache runs, and every cache step in this class is
			// skipped while it is null.
			if (_cache != null)
				_cache.CheckState();
		}

		/// <summary>
		/// Creates the data cache.
		/// </summary>
		/// <param name="tsMaxAge">Max age of a cached entity.</param>
		/// <param name="nMaxObjectCnt">Max object count in cache.</param>
		/// <param name="nMaxSizeMB">Max cache size in MB.</param>
		public void CreateCache(TimeSpan tsMaxAge, int nMaxObjectCnt, int nMaxSizeMB)
		{
			// Replaces any existing cache with a new empty one, so earlier cached results are
			// dropped.
			_cache = new CStaffDataCache(tsMaxAge, nMaxObjectCnt, nMaxSizeMB);
		}

		/// <summary>
		/// Clears the data cache if present.
		/// </summary>
		public void ClearCache()
		{
			if (_cache != null)
				_cache.ResetCache();
		}
		#endregion
		#region Query methods
		/// <summary>
		/// Perform a query into a data table.
		/// </summary>
		/// <param name="sQuery">The SQL query string.</param>
		/// <returns>The table into which the query result was loaded.</returns>
		public DataTable GetDataTable(string sQuery)
		{
			DateTime			dtStart;

			try 
			{
				// The start time is taken before ServerRequestBegin, so time spent in its handlers
				// counts toward LastRequestTimeSpan.
				dtStart = DateTime.Now;
				
				// create the table
				DataTable dt = new DataTable();
				// A DataTable with an empty TableName cannot be serialized, and this table is
				// passed to the client, which may send it to a remote broker.
				dt.TableName = "Unknown";
				
				//notify the client that is performing a long op
				OnServerRequestBegin();
				_remotingClient.FillTable(dt, sQuery);
				OnServerRequestEnd();

				_tsLastRequest = DateTime.Now - dtStart;

				return dt;
			}
			catch (Exception e)
			{
				// Every failure, including one raised by an event handler, is rethrown as
				// StaffExceptionDataLayer with the original exception as its inner exception.
				throw new StaffExceptionDataLayer("Error at GetDataTable.", e);
			}
		}

		/// <summary>
		/// Queries the database for a command request with caching
		/// </summary>
		/// <param name="sCommand">The command name</param>
		/// <param name="parameters">The command parameters</param>
		public DataTable GetDataTable(string sCommand, object[] parameters)
		{
			// This overload never calls the raw-SQL overload; it uses its own cache lookup keyed
			// by command and parameters.
			DateTime					dtStart; 
			CCacheTable		dt;

			try 
			{
				dtStart = DateTime.Now;
				
				// see if the item is in the cache and is valid
				// if so, return it
				if (_cache != null)
				{
					// The key is built from both the command name and the parameter array. The
					// 'as' cast turns an entry of another cache type stored under the same key
					// into a miss.
					dt = _cache.GetData(
						CCacheItem.MakeCommandParamKey(
							sCommand, parameters)) as CCacheTable;
					// A hit hands back the table returned by GetTableCopy and returns before the
					// timing step, so LastRequestTimeSpan keeps the value from the previous
					// request.
					if (dt != null)
						return dt.GetTableCopy();
				}
					// create the table

				DataTable tb = new DataTable();
				tb.TableName = "Unknown";

				//notify the client that is performing a long op
				OnServerRequestBegin();
				// A cache miss, or running without a cache, falls through to the server fill, and
				// only then is the filled table stored under the same key.
				_remotingClient.FillTable(tb, sCommand, parameters);
				OnServerRequestEnd();

				// insert it into the cache
				if (_cache != null)
					
					_cache.AddData(new CCacheTable(
						CCacheItem.MakeCommandParamKey(sCommand, parameters),tb));

				_tsLastRequest = DateTime.Now - dtStart;

				return tb;
			}
			catch (Exception e)
			{
				throw new StaffExceptionDataLayer("Error at GetDataTable.", e);
			}
		}

		/// <summary>
		/// Fills a data set container with command data.
		/// </summary>
		public void FillTables(IStaffDSContainer ds, string sCommand, object[] parameters, string[] sTables)
		{
			DateTime	dtStart;

			try 
			{
				dtStart = DateTime.Now;
				
				//notify the client that is performing a long op
				OnServerRequestBegin();

				//fill the dataset in the server
				_remotingClient.FillDataSet(ds.DataSet, sCommand, parameters, sTables);

				// ServerRequestEnd is raised here on success, and in the ConstraintException
				// handler below when the loaded data breaks a constraint, so either outcome ends
				// the request for listeners.
				OnServerRequestEnd();

				// This line is skipped when the ConstraintException handler runs, so
				// LastRequestTimeSpan is not updated for that request.
				_tsLastRequest = DateTime.Now - dtStart;
			}
			catch (ConstraintException)
			{
				//constraint violations in the loaded data are ignored
				OnServerRequestEnd();
			}
			catch (Exception e)
			{
				// Any exception other than ConstraintException is wrapped in
				// StaffExceptionDataLayer with the original as its inner exception.
				throw new StaffExceptionDataLayer("Error at FillTable.", e);
			}
		}

		/// <summary>
		/// Fills a dataset with command data.
		/// </summary>
		/// <param name="dsData">The dataset</param>
		/// <param name="sCommand">The command name</param>
		/// <param name="parameters">The parameters</param>
		/// <param name="sTables">The table array</param>
		public void FillDataSet(DataSet dsData, string sCommand, object[] parameters, params string[] sTables)
		{
			DateTime	dtStart;

			try 
			{
				//notify the client that is performing a long op
				OnServerRequestBegin();

				// Unlike GetDataTable, timing starts after ServerRequestBegin, so time spent in
				// its handlers is not counted.
				dtStart = DateTime.Now;
				_remotingClient.FillDataSet(dsData, sCommand, parameters, sTables);
				// A ConstraintException thrown during the fill skips this line, so
				// LastRequestTimeSpan keeps its old value in that case.
				_tsLastRequest = DateTime.Now - dtStart;
			}
			catch (ConstraintException)
			{
				//constraint violations in the loaded data are ignored
			}
			catch (Exception e)
			{
				throw new StaffExceptionDataLayer("Error at FillDataSet.", e);
			}
			
			// Reached after a successful fill and after an ignored ConstraintException; a wrapped
			// exception leaves the method before this line.
			OnServerRequestEnd();
		}

		/// <summary>
		/// Clears the given tables and fills them again with command data.
		/// </summary>
		public void ResetTables(IStaffDSContainer ds, string sCommand, object[] parameters, string[] sTables)
		{
			//clear the tables first
			bool bOldConstState = ds.DataSet.EnforceConstraints;
			// Constraints are switched off while clearing, because clearing a parent table that
			// still has related child rows fails when constraints are enforced.
			ds.DataSet.EnforceConstraints = false;
			foreach(string s in sTables)
				ds.DataSet.Tables[s].Clear();
			// The caller's original EnforceConstraints setting is restored before refilling, so
			// the refill runs under that setting.
			ds.DataSet.EnforceConstraints = bOldConstState;

			//then fill them again
			FillTables(ds, sCommand, parameters, sTables);
			
			// Marks the reloaded rows as unchanged, so a later CommitChanges does not treat
			// freshly loaded data as edits to send back.
			ds.DataSet.AcceptChanges();
		}

		#endregion

		#region Scalar methods

		/// <summary>
		/// Execute a command that returns a scalar object.
		/// </summary>
		/// <param name="sSQL">The command text</param>
		/// <returns>The object returned by the command</returns>
		public object ExecuteScalarObject(string sSQL)
		{
			try
			{
				//notify the client that is performing a long op
				OnServerRequestBegin();
				// No cache is used for scalar objects; every call goes to the server, and
				// LastRequestTimeSpan is not updated.
				object oRes = _remotingClient.ExecuteScalarObject(sSQL);
				OnServerRequestEnd();

				return oRes;
			}
			catch (Exception e)
			{
				throw new StaffExceptionDataLayer("Error at ExecuteScalarObject.", e);
			}
		}

		/// <summary>
		/// Executes a command within a command object on the server.
		/// </summary>
		public object ExecuteScalarObject(string sCommand, params object[] parameters)
		{
			try
			{
				//notify the client that is performing a long op
				OnServerRequestBegin();
				// The cached scalar methods below call this overload on a cache miss, so their
				// server failures arrive wrapped twice in StaffExceptionDataLayer.
				object oRes = _remotingClient.ExecuteScalarObject(sCommand, parameters);
				OnServerRequestEnd();

				return oRes;
			}
			catch (Exception e)
			{
				throw new StaffExceptionDataLayer("Error at ExecuteScalarObject.", e);
			}
		}

		/// <summary>
		/// Executes a scalar non-query that returns a decimal.
		/// </summary>
		public decimal ExecuteScalarDecimal(
			string sCommand, object[] parameters)
		{
			try
			{
				CCacheValue pairValue;
				// Stays 0 when the server returns nothing, and that 0 is cached like any real
				// value.
				decimal dRes = 0;
				
				// see if the item is in the cache and is valid
				// if so, return it
				if (_cache != null)
				{
					pairValue = _cache.GetData(
						CCacheItem.MakeCommandParamKey(
						sCommand, parameters)) as CCacheValue;
					// Unboxing needs the stored object to be exactly a decimal, so the same
					// command key must only be cached through this method.
					if (pairValue != null)
						return (decimal) pairValue.Object;
				}

				//execute the command on the server
				object oRes = ExecuteScalarObject(sCommand, parameters);
				
				// When CUtils.IsNull reports the result as null, the method returns 0 and caches
				// it; otherwise Convert.ToDecimal turns, for example, an int 12 into 12m.
				if (!CUtils.IsNull(oRes))
					dRes = Convert.ToDecimal(oRes);

				if (_cache != null)
					_cache.AddData(new CCacheValue(
						CCacheItem.MakeCommandParamKey(sCommand, parameters), dRes));

				return dRes;
			}
			catch (Exception e)
			{
				throw new StaffExceptionDataLayer("Error at ExecuteScalarDecimal.", e);
			}
		}

		/// <summary>
		/// Executes a scalar non-query that returns an int.
		/// </summary>
		/// <param name="sCommand">The command name.</param>
		/// <param name="parameters">Command parameters.</param>
		/// <returns>The int value.</returns>
		public int ExecuteScalarInt(
			string sCommand, params object[] parameters)
		{
			try 
			{
				CCacheValue pairValue;
				
				// see if the item is in the cache and is valid
				// if so, return it
				if (_cache != null)
				{
					pairValue = _cache.GetData(
						CCacheItem.MakeCommandParamKey(
							sCommand, parameters)) as CCacheValue;
					// Unboxing needs the stored object to be exactly an int; an entry stored as a
					// decimal under the same key would throw and be wrapped.
					if (pairValue != null)
						return (int) pairValue.Object;
				}
				
				//execute the command on the server
				int nRes = CConvertUtils.ToInt(ExecuteScalarObject(sCommand, parameters));
			
				if (_cache != null)
					_cache.AddData(new CCacheValue(
						CCacheItem.MakeCommandParamKey(sCommand, parameters), nRes));
				
				return nRes;
			}
			catch (Exception e)
			{
				throw new StaffExceptionDataLayer("Error at ExecuteScalarInt.", e);
			}
		}

		/// <summary>
		/// Executes a scalar non-query that returns an int.
		/// </summary>
		/// <param name="sSQL">The statement.</param>
		/// <returns>The int value.</returns>
		public int ExecuteScalarInt(string sSQL)
		{
			try 
			{
				CCacheValue pairValue;
				
				// see if the item is in the cache and is valid
				// if so, return it
				if (_cache != null)
				{
					// Unlike the command overloads, the raw SQL text itself is the cache key, so
					// two texts that differ only in spacing are cached separately.
					pairValue = _cache.GetData(sSQL) as CCacheValue;
					if (pairValue != null)
						return (int) pairValue.Object;
				}
				
				//execute the command on the server
				int nRes = CConvertUtils.ToInt(ExecuteScalarObject(sSQL));
			
				// Stores the converted value under the SQL text, so a repeat of the identical
				// statement is answered from the cache.
				if (_cache != null)
					_cache.AddData(new CCacheValue(sSQL, nRes));
				
				return nRes;
			}
			catch (Exception e)
			{
				throw new StaffExceptionDataLayer("Error at ExecuteScalarInt.", e);
			}
		}

		/// <summary>
		/// Executes a scalar non-query that returns a string.
		/// </summary>
		public string ExecuteScalarString(string sCommand, object[] parameters)
		{
			try
			{
				CCacheString pairValue;
				
				// see if the item is in the cache and is valid
				// if so, return it
				if (_cache != null)
				{
					// Looks up a CCacheString entry, a type separate from the CCacheValue used for
					// numbers, under the command and parameter key.
					pairValue = _cache.GetData(
						CCacheItem.MakeCommandParamKey(
						sCommand, parameters)) as CCacheString;
					if (pairValue != null)
						return (string) pairValue.Object;
				}
				
                string sRes = string.Empty;
				object oRes = ExecuteScalarObject(sCommand, parameters);
				// A null result becomes an empty string. A DBNull result also becomes an empty
				// string, because DBNull.ToString returns an empty string.
				if (oRes != null)
                    sRes = oRes.ToString();

				if (_cache != null)
					_cache.AddData(new CCacheString(
						CCacheItem.MakeCommandParamKey(sCommand, parameters), sRes));

				return sRes;
			}
			catch (Exception e)
			{
				throw new StaffExceptionDataLayer("Error at ExecuteScalarString.", e);
			}
		}

		#endregion
		#region DIU methods

		/// <summary>
		/// Creates a commit session object. 
		/// </summary>
		public CCommitSession CreateDIUSession()
		{
			//empty the cache if present
			if (_cache!=null)
				_cache.ResetCache();

			// The cache is emptied here because CommitDIURequest, which takes the session this
			// method creates, does not reset the cache itself.
			return new CCommitSession();
		}

		/// <summary>
		/// Commit changes of all the records in a datatable that have been modified (added, updated, or deleted).
		/// </summary>
		/// <param name="nUserID">The ID of the user to whom this op is attributed.</param>
		/// <param name="nWorkPlaceID">The ID of the workplace.</param>
		/// <param name="dtTable">The datatable containing the changes. Only one table may be submitted in a single packet.</param>
		public void CommitChanges(int nUserID, int nWorkPlaceID, DataTable dtTable)
		{
			//if there are no changes, why bother
			if (dtTable.GetChanges() == null)
				return;

			//notify the client that is performing a long op
			OnServerRequestBegin();

			//empty the cache if present
			if (_cache!=null)
				_cache.ResetCache();

			// The single table is sent as one commit item with order 1, and the cache has already
			// been reset before the server call.
			try
			{
				//prepare the package to send to the server
				CCommitSession cre = new CCommitSession();

				//add the single table
				cre.AddCommitItem(dtTable, 1);

				//perform the commit operation in one shot
				_remotingClient.CommitDIURequest(nUserID, nWorkPlaceID, cre);

				//notify the client that has finished the long op
				OnServerRequestEnd();
			}
			catch (Exception e)
			{
				// Any failure during the commit is rethrown as StaffExceptionDataLayer, with the
				// original exception kept as its inner exception.
				throw new StaffExceptionDataLayer("Error at Commit Table.", e);
			}
		}

		/// <summary>
		/// Commit changes in a data set container, in its update order.
		/// </summary>
		/// <param name="nUserID">The ID of the user to whom this op is attributed.</param>
		/// <param name="nWorkPlaceID">The ID of the workplace.</param>
		/// <param name="ds">The data set container holding the changes.</param>
		public void CommitChanges(int nUserID, int nWorkPlaceID, IStaffDSContainer ds)
		{
			// Sends the container's own UpdateOrder, so its tables are committed in that order.
			CommitChanges(nUserID, nWorkPlaceID, ds.DataSet, ds.UpdateOrder);
		}

		/// <summary>
		/// Commit changes in a dataset.
		/// </summary>
		/// <param name="nUserID">The ID of the user to whom this op is attributed.</param>
		/// <param name="nWorkPlaceID">The ID of the workplace.</param>
		/// <param name="dsData">The dataset containing the changes.</param>
		/// <param name="sUpdateOrder">An ordered list containing the tables in order in which they should be updated.</param>
		public void CommitChanges(int nUserID, int nWorkPlaceID, DataSet dsData, string[] sUpdateOrder)
		{
			//if there are no changes, why bother
			if (!dsData.HasChanges())
				return;

			
			//empty the cache if present
			if (_cache != null)
				_cache.ResetCache();
			
			//prepare the package to send to the server
			CCommitSession cre = new CCommitSession();

			//insert the tables in order
			byte order = 1;
			// Tables are numbered in array order starting at 1; for example, {"A", "B", "C"} are
			// added with orders 1, 2 and 3. Each name must exist in dsData.Tables.
			foreach(string sTable in sUpdateOrder)
				cre.AddCommitItem(dsData.Tables[sTable], order++);

			//notify the client that is performing a long op
			OnServerRequestBegin();

			//perform the commit operation in one shot
			_remotingClient.CommitDIURequest(nUserID, nWorkPlaceID, cre);

			//notify the client that has finished the long op
			OnServerRequestEnd();
		}
		
		#endregion
		#region Update and delete utils

		/// <summary>
		/// Updates a single value in a table using an unique constraint (the pk). Changes the database directly, no record cache refresh.
		/// </summary>
		/// <param name="tb">The updated record data table.</param>
		/// <param name="rw">The updated data row.</param>
		/// <param name="dcUpdate">The updated column.</param>
		public void UpdateTableElementByKey(DataTable tb, DataRow rw, DataColumn dcUpdate)
		{
			//make sql
			string sSQL;

			// Example: table TEmp, column sName and a row key give "UPDATE TEmp SET sName=<value>
			// WHERE <key>", with the value from CDataUtils.MakeSQLValue and the condition from
			// CDataUtils.GetKeyExpression.
			sSQL = string.Format(
				"UPDATE {0} SET {1} WHERE {2}",
				tb.TableName,
				dcUpdate.ColumnName + "=" + CDataUtils.MakeSQLValue(dcUpdate, rw[dcUpdate]),
				CDataUtils.GetKeyExpression(tb, rw));

			//notify the client that is performing a long op
			OnServerRequestBegin();

			// The cache is not reset here, so cached reads of this table keep their old values
			// until the cache is cleared or drops the entry.
			_remotingClient.ExecuteNonQuery(sSQL);

			//notify the client that the long op ended
			OnServerRequestEnd();

		}

		/// <summary>
		/// Updates the value in a column given the old value of that column. This method updates all records having the old column value.
		/// Changes the database directly, no record cache refresh, and no unique constraint.
		/// </summary>
		/// <param name="tb">The updated record data table.</param>
		/// <param name="dcUpdate">The updated column.</param>
		/// <param name="oOldValue">The old value of the column.</param>
		/// <param name="oNewValue">The new value of the column.</param>
		public void UpdateTableByColumnValue(DataTable tb, DataColumn dcUpdate, object oOldValue, object oNewValue)
		{
			//make sql
			string sSQL;

			// Example: changing column nGroup from 3 to 5 builds "UPDATE T SET nGroup=<5> WHERE
			// nGroup=<3>", with both values formatted by MakeSQLValue. This touches every row that
			// holds the old value.
			sSQL = string.Format(
				"UPDATE {0} SET {1} WHERE {2}",
				tb.TableName,
				dcUpdate.ColumnName + "=" 
				+ CDataUtils.MakeSQLValue(dcUpdate, oNewValue),
				dcUpdate.ColumnName + "=" 
				+ CDataUtils.MakeSQLValue(dcUpdate, oOldValue));

			//notify the client that is performing a long op
			OnServerRequestBegin();

			_remotingClient.ExecuteNonQuery(sSQL);

			//notify the client that the long op ended
			OnServerRequestEnd();

		}

		/// <summary>
		/// Delete records associated with a col=value pair. Changes the database directly, no record cache refresh.
		/// </summary>
		/// <param name="dt">The modified data table.</param>
		/// <param name="dc">The column constraint.</param>
		/// <param name="oValue">The column constraint value.</param>
		public void DeleteRowByColumnValue(DataTable dt, DataColumn dc, object oValue)
		{
			//make sql
			string sSQL;

			// Example: dropping the rows of table T whose column nEmpID equals 7 builds "DELETE
			// FROM T WHERE nEmpID=<7>", where MakeSQLValue formats the value.
			sSQL = string.Format(
				"DELETE FROM {0} WHERE {1}={2}",
				dt.TableName,
				dc.ColumnName,
				CDataUtils.MakeSQLValue(dc, oValue));

			//notify the client that is performing a long op
			OnServerRequestBegin();

			_remotingClient.ExecuteNonQuery(sSQL);

			//notify the client that the long op ended
			OnServerRequestEnd();
		}

		#endregion

		#region Query exec utils

		/// <summary>
		/// Executes a non-query.
		/// </summary>
		/// <param name="sQuery">The SQL non-query.</param>
		/// <returns>The number of rows affected</returns>
		public int ExecuteNonQuery(string sQuery)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// Non-query methods return the affected-row count from the client unchanged. They do
			// not reset the cache or wrap exceptions.
			int nRes = _remotingClient.ExecuteNonQuery(sQuery);

			//notify the client that the long op ended
			OnServerRequestEnd();

			return nRes;
		}

		/// <summary>
		/// Executes a command on the master database.
		/// </summary>
		public int ExecuteNonQueryOnMaster(
			string sCommand, object[] parameters)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// Same event bracketing as ExecuteNonQuery, but the command is passed to the client's
			// ExecuteNonQueryOnMaster.
			int nRes = _remotingClient.ExecuteNonQueryOnMaster(sCommand, parameters);

			//notify the client that the long op ended
			OnServerRequestEnd();

			return nRes;
		}

		/// <summary>
		/// Executes a command within a command object on the server.
		/// </summary>
		public int ExecuteNonQuery(string sCommand, params object[] parameters)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// Parameters are passed to the client unchanged; the callers in this class pass them
			// as alternating name and value entries.
			int nRes = _remotingClient.ExecuteNonQuery(sCommand, parameters);

			//notify the client that the long op ended
			OnServerRequestEnd();

			return nRes;
		}

		/// <summary>
		/// Execute DIU request.
		/// </summary>
		/// <param name="nUserID">Executing user ID.</param>
		/// <param name="nWorkPlaceID">Executing workplace ID.</param>
		/// <param name="cre">DIU request package.</param>
		/// <returns>The results of the DIU execution.</returns>
		public CDIUResult CommitDIURequest(int nUserID, int nWorkPlaceID, CCommitSession cre)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			//perform the commit operation in one shot
			CDIUResult res = _remotingClient.CommitDIURequest(nUserID, nWorkPlaceID, cre);

			//notify the client that has finished the long op
			OnServerRequestEnd();

			// This path does not touch the cache, which is why sessions are expected to come from
			// CreateDIUSession.
			return res;
		}

		/// <summary>
		/// Executes a batch query.
		/// </summary>
		public CBatchQueryResult ExecuteBatchQuery(CBatchQuerySession ses)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// The whole session goes to the client in a single call, and its result comes back
			// without caching or timing.
			CBatchQueryResult cqr = _remotingClient.ExecuteQueryBatch(ses);

			//notify the client that the long op ended
			OnServerRequestEnd();

			return cqr;
		}

		#endregion

		#region Blob services methods

		/// <summary>
		/// Load blob from db.
		/// </summary>
		public Stream LoadBlob(int nBlobID)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// The blob methods pass the fixed names "TBlobs", "nBlobID" and "data" to the client,
			// so callers only supply the id or the stream.
			Stream str = _remotingClient.LoadBlob("TBlobs", "nBlobID", "data", nBlobID);
			
			//notify the client that the long op ended
			OnServerRequestEnd();

			return str;
		}

		/// <summary>
		/// Insert blob in db.
		/// </summary>
		public int InsertBlob(Stream stream)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// Returns whatever int the client's InsertBlob returns.
			int nRes = _remotingClient.InsertBlob("TBlobs", "nBlobID", "data", stream);

			//notify the client that the long op ended
			OnServerRequestEnd();

			return nRes;
		}

		/// <summary>
		/// Replace blob in db.
		/// </summary>
		public void ReplaceBlob(int nBlobID, Stream stream)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// Uses the same fixed names as LoadBlob, with the id passed first.
			_remotingClient.ReplaceBlob(nBlobID, "TBlobs", "nBlobID", "data", stream);
			
			//notify the client that the long op ended
			OnServerRequestEnd();
		}

		public byte[] LoadMergedContractBlob(int nEmpID, int nEmploymentID, int nContractID, bool bConvert)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// Forwards all four arguments and returns the client's byte array, bracketed by the
			// begin and end events.
			byte[] btsRes = _remotingClient.LoadMergedContractBlob(nEmpID, nEmploymentID, nContractID, bConvert);

			//notify the client that the long op ended
			OnServerRequestEnd();

			return btsRes;
		}

		#endregion

		/// <summary>
		/// Test a connection to the database.
		/// </summary>
		/// <returns>The return value of the test procedure.</returns>
		public int TestConnection()
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// Returns the client's test result unchanged; failures are not wrapped here.
			int nRes = _remotingClient.TestConnection();

			//notify the client that the long op ended
			OnServerRequestEnd();

			return nRes;
		}

		#region Login stuff

		/// <summary>
		/// Try to login the user by GUID.
		/// </summary>
		/// <param name="guid">The GUID supplied by the client.</param>
		/// <returns>True on success, false on failure.</returns>
		public bool TryLoginGuid(Guid guid)
		{
			// Goes through the cached ExecuteScalarInt, so when a cache exists a repeated call
			// with the same GUID is answered from it until the cache is reset or drops the entry.
			// Any positive result counts as success.
			int nRes = ExecuteScalarInt(
				"ralvono_QueLoginGuid",
				new object[]{"@guid", guid});

			return nRes > 0;
		}

		/// <summary>
		/// Try login the user by username and password.
		/// </summary>
		public bool TryLoginPass(string sLoginPass)
		{
			// The cache is reset first, so this login attempt and the reads after it are not
			// answered from cached results.
			ClearCache();

			int nRes = ExecuteScalarInt(
				"ralvono_DoLoginPass",
				new object[]{"@sLoginPass", sLoginPass});

			return nRes > 0;
		}

		/// <summary>
		/// Accept the GUID as final login GUID, making this the only Client instance logged in,
		/// invalidating any previous attempts for logins, and other logged in clients.
		/// </summary>
		public void AcceptLoginGuid(Guid guid)
		{
			// Uses the non-query path, which raises the events but neither caches nor resets the
			// cache.
			ExecuteNonQuery(
				"ralvono_DoAcceptLoginGuid",
				new Object[]{"@guid", guid});
		}


		#endregion

		#region Fingerprint stuff

		/// <summary>
		/// Matches live fingerprint with Database.
		/// </summary>
		public CMatchFingerprintResult MatchFingerprint(byte nMatchType, int nWorkPlaceID, int nMatchingThreshold, byte[] btsTemplate)
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// The template and the three settings are passed through to the client as given,
			// bracketed by the begin and end events.
			CMatchFingerprintResult mfr = _remotingClient.MatchFingerprint(nMatchType, nWorkPlaceID, nMatchingThreshold, btsTemplate);
			
			//notify the client that the long op ended
			OnServerRequestEnd();

			return mfr;
		}

		#endregion

		#region Misc

		/// <summary>
		/// Test for error conditions (exceptions).
		/// </summary>
		public void ProvokeError()
		{
			//notify the client that is performing a long op
			OnServerRequestBegin();

			// Raises ServerRequestBegin and then calls the client's ProvokeError.
			_remotingClient.ProvokeError();

			//notify the client that the long op ended
			OnServerRequestEnd();
		}

		/// <summary>
		/// This method and the others in this region forward straight to the client, without
		/// raising the begin and end events, touching the cache or updating LastRequestTimeSpan.
		/// </summary>
		public CPlansChangeResult AfterPlanChanges(CPlansRange pr)
		{
			return _remotingClient.AfterPlanChanges(pr);
		}

		public bool CreateMissingPlanOffer(int nMissingPlanID, int nUserID, int nGroupFilter, int nFunctionFilter, int nQualFilter)
		{
			return _remotingClient.CreateMissingPlanOffer(nMissingPlanID, nUserID, nGroupFilter, nFunctionFilter, nQualFilter);
		}

		public bool CreatePlanExchangeRequest(int nDayPlanExtraID, int nUserID, int nGroupFilter, int nFunctionFilter, int nQualFilter)
		{
			return _remotingClient.CreatePlanExchangeRequest(nDayPlanExtraID, nUserID, nGroupFilter, nFunctionFilter, nQualFilter);
		}

		public bool ApproveBid(int nRequestBidID, int nRequestID, int nUserID)
		{
			return _remotingClient.ApproveBid(nRequestBidID, nRequestID, nUserID);
		}

		public bool DenyBid(int nRequestBidID, int nRequestID, int nUserID)
		{
			return _remotingClient.DenyBid(nRequestBidID, nRequestID, nUserID);
		}

		public bool DeleteBid(int nRequestBidID, int nRequestID, int nUserID)
		{
			return _remotingClient.DeleteBid(nRequestBidID, nRequestID, nUserID);
		}

		public bool ApproveRequest(int nRequestID, int nUserID)
		{
			return _remotingClient.ApproveRequest(nRequestID, nUserID);
		}

		public bool DenyRequest(int nRequestID, int nUserID)
		{
			return _remotingClient.DenyRequest(nRequestID, nUserID);
		}

		public void ActivateRSIResolveProcedure(int workplaceID)
		{
			_remotingClient.ActivateRSIResolveProcedure(workplaceID);
		}

		#endregion

		#region ServerReports

		/// <summary>
		/// Returns the client's parameter table for the report id, without events or caching.
		/// </summary>
		public System.Data.DataTable GetParametersForServerReport(int reportID)
		{
			return _remotingClient.GetParametersForServerReport(reportID);
		}

		/// <summary>
		/// Forwards the report id, the parameter table and the font settings, and returns the
		/// client's byte array unchanged.
		/// </summary>
		public byte[] buildReport(int reportID, System.Data.DataTable parameters, string fontfamily, string fontSize)
		{
			return _remotingClient.buildReport(reportID, parameters, fontfamily, fontSize);
		}

		#endregion

    /// <summary>
    /// Forwards directly to the client without events or caching. nUserID is passed by reference,
    /// so the caller sees whatever value the client writes to it.
    /// </summary>
    public int AttemptLogin(string sLoginData, ref int nUserID)
    {
      return _remotingClient.AttemptLogin(sLoginData, ref nUserID);
    }
	}
}
