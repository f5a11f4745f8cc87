/*
 * Keeps a client-side cache of staff sign-in data for a workplace and carries out sign-in,
 * sign-out and break actions through stored procedures called on a CDALC instance. Sign-ins,
 * breaks, plans, workplaces and work functions live in one SignInDS, which the update methods
 * refill or replace outright, so table references taken from the accessors go stale after
 * UpdateSignIns or loadVSignInDataFromDisk. A second SignInOfflineDS holds queued offline actions,
 * employee info, fingerprints and one variables row with the offline begin time. It is read from a
 * local XML file in the constructor and rewritten when that time is recorded or cleared and when
 * the queue is erased. Successful sign-ins, sign-outs and break changes raise events after the
 * server call and the local table update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using RALVONO.Staff.Shared;
using RALVONO.Staff.DALC;
using RALVONO.Staff.AppServer.Shared;

namespace RALVONO.Staff.StaffSignIn
{
    public class CSignInContainer : IStaffDSContainer, IDisposable
    {
        /// <summary>
        /// Result codes compared against VResult[0].nResult after the sign-in procedure;
        /// CreateNewSignIn returns the raw int, so callers can test it against these values.
        /// </summary>
        public enum SignInResult
        {
            SignedInOK = 1,
            CodeNotValid = 2,
            WorkPlaceRequired = 3,
            WorkFunctionRequired = 4
        };

        /// <summary>
        /// Payload for sign-in and sign-out events, filled from the sign-in row's nEmpID, ndDate
        /// and sLabel at the time of the action.
        /// </summary>
        public class SignInOutEventArg : System.EventArgs
        {
            public string sLabel;
            public int nEmpID;
            public int ndDate;
            public SignInOutEventArg(int _nEmpID, int _ndDate, string _sLabel)
            {
                sLabel = _sLabel;
                nEmpID = _nEmpID;
                ndDate = _ndDate;
            }
        }

        public delegate void SignInOutEventHandler(object sender, SignInOutEventArg arg);

        #region Private members

        /// <summary>
        /// Cache of accumulated break length per sign-in ID, filled lazily from the server and
        /// cleared per ID when a break ends.
        /// </summary>
        private Dictionary<int, short> _dcBreakLengths;
        private int _nWorkPlacesUpdated = 1;

        private SignInDS _dsSignIn;
        private CDALC _dalc;

        private SignInOfflineDS _dsSignInOffline;

        #endregion

        #region Accessors

        /// <summary>
        /// Each accessor reads through the current _dsSignIn, so it sees the replacement dataset
        /// after UpdateSignIns only if it is called again.
        /// </summary>
        public SignInDS.VSignInsDataTable VSignIns
        {
            get { return _dsSignIn.VSignIns; }
        }

        public SignInDS.VPlanDataTable VPlan
        {
            get { return _dsSignIn.VPlan; }
        }

        public SignInDS.VWorkPlacesDataTable VWorkPlaces
        {
            get { return _dsSignIn.VWorkPlaces; }
        }

        public SignInDS.VWorkFunctionsDataTable VWorkFunctions
        {
            get { return _dsSignIn.VWorkFunctions; }
        }

        public SignInOfflineDS OfflineDataSet //For sending single rows for instance when no entries have been loaded, but single rows have been inserted
        {
            get
            {
                return _dsSignInOffline;
            }
        }

        public SignInOfflineDS.TOfflineActionsDataTable OfflineActions
        {
            get
            {
                return _dsSignInOffline.TOfflineActions;
            }
        }

        /// <summary>
        /// Index 0 is valid because ensureOneOfflineRow runs on every load and leaves exactly one
        /// row.
        /// </summary>
        public SignInOfflineDS.OfflineVariablesRow OfflineVariablesRow
        {
            get { return _dsSignInOffline.OfflineVariables[0]; }
        }


        /// <summary>
        /// VStatus is filled only by UpdateSignIns, so before the first successful update this
        /// returns DateTime.MinValue.
        /// </summary>
        public DateTime LastCheckTime
        {
            get
            {
                if (_dsSignIn.VStatus.Rows.Count > 0)
                {
                    return _dsSignIn.VStatus[0].dtLastCheck;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }
        #endregion

        /// <summary>
        /// The offline dataset is loaded from disk at once, while the sign-in dataset stays empty
        /// until an update or load fills it.
        /// </summary>
        public CSignInContainer(CDALC dalc)
        {
            _dsSignIn = new SignInDS();
            _dalc = dalc;
            _dcBreakLengths = new Dictionary<int, short>();
            loadUserDataFromDisk();
        }

        #region IDisposable Members


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing == true)
            {
                if (_dsSignIn != null)
                {
                    _dsSignIn.Dispose();
                }
                if (_dsSignInOffline != null)
                {
                    _dsSignInOffline.Dispose();
                }
            }
        }


        #region Breaklenghts
        /// <summary>
        /// Returns the cached value when present; otherwise it asks the server once, narrows the
        /// int result to short and caches it, so repeated calls for the same ID make no further
        /// server calls until InvalidateAccumulatedBreaklength removes the entry.
        /// </summary>
        public short GetAccumulatedBreaklength(int nSignInID)
        {
            if (_dcBreakLengths.ContainsKey(nSignInID) == true)
            {
                return _dcBreakLengths[nSignInID];
            }
            else
            {
                short nBreakLength = (short)_dalc.ExecuteScalarInt("ralvono_SignIn_QueAccBreakLength",
                    "@nSignInID", nSignInID);
                _dcBreakLengths[nSignInID] = nBreakLength;
                return nBreakLength;
            }
        }

        public void InvalidateAccumulatedBreaklength(int nSignInID)
        {
            if (_dcBreakLengths.ContainsKey(nSignInID) == true)
            {
                _dcBreakLengths.Remove(nSignInID);
            }
        }

        #endregion


        public CSignIn GetSignIn(int nSignInID)
        {
            SignInDS.VSignInsRow rw = _dsSignIn.VSignIns.FindBynSignInID(nSignInID);
            // The row is not checked, so an ID not in VSignIns gives a CSignIn built around a null
            // row.
            return new CSignIn(this, rw);
        }

        public CSignIn GetSignIn(SignInDS.VSignInsRow rwSignIn)
        {
            return new CSignIn(this, rwSignIn);
        }


        /// <summary>
        /// Updates the all the signins with a new timestamp greater than the parameter dtMintimestamp.
        /// </summary>
        /// <returns></returns>
        public bool UpdateSignIns(DateTime dtMinTimeStamp, int nWorkPlaceID)
        {
#warning dtMinTimeStamp check
            // The timestamps in the database were wrong on December 18th 2008. Hence we now use a fixed date 
            // to make sure all state are updated.
            dtMinTimeStamp = new DateTime(1990, 1, 1);
            {
                // The old dataset is kept aside so that a failed fill restores it and rethrows,
                // leaving callers with the previous data instead of a half-filled one; it is
                // disposed only after the fill succeeds.
                SignInDS dsTmp = _dsSignIn;
                _dsSignIn = new SignInDS();
                // The sort order of the list is kept for the new table.
                _dsSignIn.VSignIns.DefaultView.Sort = dsTmp.VSignIns.DefaultView.Sort;
                try
                {
                    // The result is always true when the method returns, because failures leave by
                    // the rethrown exception.
                    _dalc.FillDataSet(_dsSignIn, "ralvono_SignIn_GetUpdatedSignIns61",
                      new object[] { "@dtFrom", dtMinTimeStamp, "@nWorkPlaceID", nWorkPlaceID },
                      "VSignIns", "VSignInBreaks", "VStatus");

                    dsTmp.Dispose();
                }
                catch (Exception)
                {
                    _dsSignIn = dsTmp;
                    throw;
                }
            }
            return true;
        }


        /// <summary>
        /// Finds a finger in the subset_view for the given match type and workplaceid. 
        /// </summary>
        /// <param name="nMatchType">Can be statespecific (fingerprints only for a given state) or global.</param>
        /// <returns>CMatchFingerprintResult</returns>
        public CMatchFingerprintResult
            MatchFingerprint(byte nMatchType, int nWorkPlaceID, int nMatchingThreshold, byte[] btsTemplate)
        {
            // Passes straight through to the data layer with no local caching.
            return _dalc.MatchFingerprint(nMatchType, nWorkPlaceID, nMatchingThreshold, btsTemplate);
        }

        /// <summary>
        /// Returns a signin given the Code
        /// </summary>
        /// <param name="sSignInCode">Can be both the employee id or the job index as set in the software configuration
        /// manager with the SignInCodesShortcutFormat key. </param>
        /// <returns></returns>
        public CSignIn GetUpdatedSignInWithCode(string sSignInCode, int nWorkPlaceID)
        {
            // A separate dataset is filled first so that an empty result leaves the live tables
            // untouched.
            SignInDS ds = new SignInDS();

            _dalc.FillDataSet(ds, "ralvono_SignIn_GetSignInFromCode61",
                new object[] { "@sSignInCode", sSignInCode, "@nWorkPlaceID", nWorkPlaceID },
                "VSignIns", "VSignInBreaks");

            // A match in either table is merged; a sign-in is returned only when there is a
            // sign-in row.
            if (ds.VSignIns.Rows.Count > 0 ||
                ds.VSignInBreaks.Rows.Count > 0)
            {
                _dsSignIn.VSignIns.Merge(ds.VSignIns);
                _dsSignIn.VSignInBreaks.Merge(ds.VSignInBreaks);
                // AcceptChanges marks the merged rows unchanged, so CommitChanges does not send
                // them back to the server.
                _dsSignIn.AcceptChanges();
                // The returned CSignIn is looked up in the live dataset by ID, so it wraps the
                // merged row and not the temporary one.
                return ds.VSignIns.Rows.Count > 0 ? this.GetSignIn(ds.VSignIns[0].nSignInID) : null;
            }
            else
            {
                return null;
            }
        }


        #endregion
        #region Events

        public event SignInOutEventHandler AfterNewSignIn;
        /// <summary>
        /// Each Notify helper raises its event only when a handler is attached.
        /// </summary>
        protected void NotifyNewSignIn(int nEmpID, int ndDate, string sLabel)
        {
            if (AfterNewSignIn != null)
            {
                AfterNewSignIn(this, new CSignInContainer.SignInOutEventArg(nEmpID, ndDate, sLabel));
            }
        }


        public event SignInOutEventHandler AfterSignOut;
        protected void NotifyAfterSignOut(int nEmpID, int ndDate, string sLabel)
        {
            if (AfterSignOut != null)
            {
                AfterSignOut(this, new SignInOutEventArg(nEmpID, ndDate, sLabel));
            }
        }


        public event StringEventHandler AfterStartBreak;
        protected void NotifyAfterStartBreak(string sLabel)
        {
            if (AfterStartBreak != null)
            {
                AfterStartBreak(this, new StringEventArg(sLabel));
            }
        }

        public event StringEventHandler AfterEndBreak;
        protected void NotifyAfterEndBreak(string sLabel)
        {
            if (AfterEndBreak != null)
            {
                AfterEndBreak(this, new StringEventArg(sLabel));
            }
        }


        #endregion

        #region Signing In and Out


        public int CreateNewSignIn(string sCode, Guid guidClient, int nAllowWorkPlaceID, int nViewWorkPlaceID,
            int nSetPlanWorkPlaceID, int nWorkFunctionID)
        {
            // VResult is cleared before the fill so VResult[0] is always the row from this call
            // and not from an earlier sign-in.
            _dsSignIn.VPlan.Clear();
            _dsSignIn.VResult.Clear();

            // Plan workplace and work function IDs of 1 or less are sent as DBNull, so callers can
            // pass 0 or 1 to leave them unset; e.g. nWorkFunctionID 5 is sent as 5, while 1
            // becomes DBNull.
            _dalc.FillDataSet(_dsSignIn, "ralvono_SignIn_SignIn61",
                new object[] { "@nAllowWorkPlaceID", nAllowWorkPlaceID,
                               "@nViewWorkPlaceID", nViewWorkPlaceID,
                               "@sSignInCode", sCode,
                               "@guidSignInClient", guidClient,
                               "@nPlanWorkPlaceID", nSetPlanWorkPlaceID > 1 ? (object)nSetPlanWorkPlaceID : DBNull.Value,
                               "@nWorkFunctionID", nWorkFunctionID > 1 ? (object)nWorkFunctionID : DBNull.Value
                },
                new string[] {"VResult", "VSignIns", "VSignInBreaks", "VPlan"});

            int nResult = _dsSignIn.VResult[0].nResult;
            if (nResult == (int)SignInResult.SignedInOK) //Signed in OK
            {
                // The new row is found by the code that was entered, and the event is raised only
                // for SignedInOK.
                SignInDS.VSignInsRow rw = _dsSignIn.VSignIns.GetSignInsRowByCode(sCode);
                NotifyNewSignIn(rw.nEmpID, rw.ndDate, rw.sLabel);
            }

            return nResult;
        }

        public void SignOut(CSignIn cSignIn, int nMinMinutes, int nMaxMinutes)
        {
            // Label, employee and date are copied before the row is removed, so the event carries
            // them after the local row is gone.
            string sLabel = cSignIn.Row.sLabel;
            int nEmpID = cSignIn.Row.nEmpID;
            int ndDate = cSignIn.Row.ndDate;
            nMinMinutes = 0;
            _dalc.ExecuteNonQuery("ralvono_SignIn_SignOut", new object[]
                {"@nSignInID", cSignIn.ID,
                "@nMinLength", (short)nMinMinutes,
                "@nMaxLength", (short)nMaxMinutes});


            // Removing the row and accepting changes drops it locally without leaving a pending
            // deletion for CommitChanges, since the server already recorded the sign-out.
            _dsSignIn.VSignIns.Rows.Remove(cSignIn.Row);
            _dsSignIn.AcceptChanges();
            NotifyAfterSignOut(nEmpID, ndDate, sLabel);

        }

        #region Breaks

        public void EndBreak(CSignIn cSignIn)
        {
            // The server call comes first; if it throws, the row status, break row and cache are
            // left unchanged.
            _dalc.ExecuteNonQuery("ralvono_SignIn_BreakOut", "@nSignInBreakID", cSignIn.CurrentBreakID);
            cSignIn.Row.nCurrentStatus = (byte)CSignIn.State.Present;
            // Deleting then accepting removes the break row outright rather than leaving it marked
            // for deletion.
            cSignIn.CurrentBreakRow.Delete();
            _dsSignIn.AcceptChanges();
            // The finished break changes the accumulated length, so the cached value is dropped
            // and refetched on the next request.
            InvalidateAccumulatedBreaklength(cSignIn.ID);
            NotifyAfterEndBreak(cSignIn.Row.sLabel);
        }

        public void StartBreak(CSignIn cSignIn)
        {
            // The procedure's returned sign-in and break rows are loaded into the live tables,
            // which is how the new break and status show up locally.
            _dalc.FillDataSet(_dsSignIn, "ralvono_SignIn_BreakIn61",
                new object[] { "@nSignInID", cSignIn.ID }, "VSignIns", "VSignInBreaks");
            NotifyAfterStartBreak(cSignIn.Row.sLabel);
        }
        #endregion

        #endregion

        #region public void UpdateWorkPlaces()
        public void UpdateWorkPlaces(int nTopID, bool bPlanPlaceReq)
        {
            // Clearing first keeps workplaces from a previous top ID out of the refilled table.
            _dsSignIn.VWorkPlaces.Clear();
            _dalc.FillDataSet(_dsSignIn, "ralvono_SignIn_GetWorkPlaces",
                new object[] { "@nWorkPlaceID", nTopID, "@bPlanPlace", bPlanPlaceReq }, "VWorkPlaces");
            _nWorkPlacesUpdated = nTopID;
        }
        #endregion

        #region public void UpdateWorkFunctions()
        public void UpdateWorkFunctions(int nTopID)
        {
            _dsSignIn.VWorkFunctions.Clear();
            // A fixed function row with ID 3 is placed ahead of the server rows, so the list is
            // never empty even when the server returns none.
            _dsSignIn.VWorkFunctions.AddVWorkFunctionsRow(3, "Primær funktion");
            _dalc.FillDataSet(_dsSignIn, "ralvono_SignIn_GetWorkFunctions",
                new object[] { "@nWorkPlaceID", nTopID }, "VWorkFunctions");
        }
        #endregion


        public void UpdateOfflineDataSet(int workplaceID)
        {
            // Only the queued actions, fingerprints and employee info are cleared here before the
            // server base data is loaded; the result is not written to disk by this method.
            _dsSignInOffline.TOfflineActions.Clear();
            _dsSignInOffline.TFingerprints.Clear();//All fingerprints gets deleted every time a full update is made
            _dsSignInOffline.TEmployeeInfo.Clear();//(This is for efficiency not for security)

            _dalc.FillDataSet(_dsSignInOffline, "ralvono_SignIn_GetOfflineBaseData",
                new object[] { "@nWorkplaceID", workplaceID },
                _dsSignInOffline.TEmployeeInfo.TableName,
                _dsSignInOffline.TWorkfunctions.TableName,
                _dsSignInOffline.TFingerprints.TableName);
        }

        #region Online/Offline

        /// <summary>
        /// The begin time is taken from DateTime.Now when it is recorded; the dataset is reloaded
        /// from disk first if it is null.
        /// </summary>
        public void SetOfflineTime(DateTime time)
        {
            if (_dsSignInOffline == null)  //Prevent null references
            {
                this.loadUserDataFromDisk();
            }

            // We only update offline begin time upon transition from online to offline mode. This ensures
            // that repeatedly writing server denied any effect on the offline time.
            if (OfflineVariablesRow[_dsSignInOffline.OfflineVariables.dtOfflineBeginTimeColumn.ColumnName] == DBNull.Value)
            {
                OfflineVariablesRow.dtOfflineBeginTime = DateTime.Now;
                saveUserDataToDisk();
            }
           
           
        }

        public void ClearOfflineTime()
        {
            if (_dsSignInOffline == null)  //Prevent null references
            {
                this.loadUserDataFromDisk();
            }

            // Setting the column to DBNull is what lets the next SetOfflineTime record a fresh
            // begin time.
            OfflineVariablesRow[_dsSignInOffline.OfflineVariables.dtOfflineBeginTimeColumn.ColumnName] = DBNull.Value;
            saveUserDataToDisk();
            
        }

        public DateTime? GetOfflineTime()
        {
            // Returns null while online, i.e. when no begin time is stored in the variables row.
            if (!OfflineVariablesRow.IsdtOfflineBeginTimeNull() )
            {
                return OfflineVariablesRow.dtOfflineBeginTime;
            }
            else
            {
                return null;
            }

        }

        public DateTime GetServerTime(int nWorkPlaceID)
        {
            object obj;
            DateTime dtServerTime;
            try
            {
                // Any failure, including a null or non-DateTime result that fails the cast, falls
                // back to the local clock, so this never throws.
                obj = _dalc.ExecuteScalarObject("ralvono_QueServerTimeAdjusted", "@nWorkPlaceID", nWorkPlaceID);
                dtServerTime = (DateTime)obj;
            }
            catch (Exception)
            {
                dtServerTime = DateTime.Now;
            }
            return dtServerTime;
        }

        /// <summary>
        /// Saves the userdata (workplaces functions aso.) to disk
        /// </summary>
		public void saveUserDataToDisk()
        {
            // FileMode.Create truncates an existing file, so each save replaces the whole offline
            // dataset as XML.
            using (FileStream fs = new FileStream(this.userDataFile, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs))  //saves whole dataset incl constraints..
                {
                    sw.Write(_dsSignInOffline.GetXml());
                    sw.Flush();
                }
            }
        }

        /// <summary>
        /// Loads the userdata (workplaces functions aso.) from disk
        /// </summary>
        /// 
        public void loadUserDataFromDisk()
        {
            try
            {
                // A new dataset is created before reading, so a missing file yields empty tables
                // plus the one variables row.
                _dsSignInOffline = new SignInOfflineDS();
                if (File.Exists(this.userDataFile))
                {
                    using (FileStream fs = new FileStream(this.userDataFile, FileMode.Open))
                    {
                        _dsSignInOffline.ReadXml(fs);
                    }
                }
                ensureOneOfflineRow();
            }
            catch (Exception)
            {
                // An unreadable file still leaves the one variables row the offline time needs.
                ensureOneOfflineRow();
            }

        }


        /// <summary>
        /// Write errors are swallowed, so a failed save leaves the previous file or none at all
        /// without telling the caller.
        /// </summary>
        public void saveVSignInDataToDisk()
        {
            try
            {
                using (FileStream fs = new FileStream(this.vSignInDataFile, FileMode.Create))
                {
                    using (StreamWriter sw = new StreamWriter(fs))  //saves whole dataset incl constraints..
                    {
                        sw.Write(_dsSignIn.GetXml());
                        sw.Flush();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void loadVSignInDataFromDisk()
        {
            if (File.Exists(this.vSignInDataFile))
            {
                // The live dataset is replaced only when the file exists; unlike UpdateSignIns,
                // the sort order is not carried over and the old dataset is not disposed.
                using (FileStream fs = new FileStream(this.vSignInDataFile, FileMode.Open))
                {
                    _dsSignIn = new SignInDS();
                    _dsSignIn.ReadXml(fs);
                }
            }
        }

        #endregion


        /// <summary>
        /// Any count other than one, e.g. zero rows from a missing file or two rows from a file, is
        /// reset to a single new row, which discards any stored offline begin time.
        /// </summary>
        private void ensureOneOfflineRow()
        {
            if (_dsSignInOffline.OfflineVariables.Rows.Count != 1)
            {
                _dsSignInOffline.OfflineVariables.Clear();
                _dsSignInOffline.OfflineVariables.AddOfflineVariablesRow(_dsSignInOffline.OfflineVariables.NewOfflineVariablesRow());
            }
        }

        public void UploadOfflineEntries()
        {
            foreach (SignInOfflineDS.TOfflineActionsRow row in this.OfflineActions.Rows)
            {
                object[] parms = new object[this.OfflineActions.Columns.Count * 2];
                for (int i = 0; i < this.OfflineActions.Columns.Count; i++)
                {
                    DataColumn dc = OfflineActions.Columns[i];
                    parms[i * 2] = "@" + dc.ColumnName;
                    parms[i * 2 + 1] = row[dc.ColumnName];
                }
                _dalc.ExecuteNonQuery("ralvono_SignIn_InsertOfflineEntry", parms);
            }

        }

        public void EraseOfflineEntriesFromLocalDataset()
        {
            // Removing from the end keeps the remaining indexes valid, and Remove rather than
            // Delete leaves no pending deletion in the offline dataset.
            for (int i = this.OfflineActions.Rows.Count - 1; i >= 0; i--)
            {
                this.OfflineActions.Rows.RemoveAt(i);
            }

            saveUserDataToDisk();
        }

        #region IStaffDSContainer Members

        public void PreVerifyInit()
        {

        }

        public void PostVerifyInit()
        {

        }


        /// <summary>
        /// Returns whichever SignInDS is current, so it changes after UpdateSignIns or
        /// loadVSignInDataFromDisk.
        /// </summary>
        public System.Data.DataSet DataSet
        {
            get { return _dsSignIn; }
        }

        /// <summary>
        /// Without pending changes nothing is sent and false is returned; otherwise the container
        /// itself is handed to the data layer for committing.
        /// </summary>
        public bool CommitChanges(IUser user, int nWorkPlaceID)
        {
            if (_dsSignIn.HasChanges() == true)
            {
                _dalc.CommitChanges((int)CChange.Type.SignInCounter, nWorkPlaceID, this);

                return true;
            }
            else
            {
                return false;
            }
        }

        public string[] UpdateOrder
        {
            get
            {

                return new string[] {};
            }
        }

        public void RejectChanges()
        {
            _dsSignIn.RejectChanges();
        }

        #endregion

        #region ISessionContainer Members

        public void AddChangesToSession(ISession session)
        {

        }
        #endregion

        #region Fields
        /// <summary>
        /// Relative paths, so both files are resolved against the process's current directory.
        /// </summary>
        private string userDataFile = "userData.old";
        private string vSignInDataFile = "vSignInData.old";
       

        #endregion

    }
}
