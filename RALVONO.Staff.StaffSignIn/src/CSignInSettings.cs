/*
 * Holds the sign-in client's configuration as key/value rows in a typed dataset and exposes them
 * as typed properties that parse the stored strings into bools, ints, bytes, enums and strings.
 * Load reads the client GUID and top workplace from the registry. The database overload then fills
 * the settings and user-control tables from a stored procedure for that workplace. Both overloads
 * let App.config app settings overwrite or add keys. Before Load or loadSettingsFromXML the tables
 * are empty, so every property lookup finds no row and returns its fallback. Equals compares two
 * instances row by row, and the XML methods round-trip the whole dataset.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Xml;
using RALVONO.Staff.Shared;

namespace RALVONO.Staff.StaffSignIn
{
	public class CSignInSettings : IDisposable
	{
       /// <summary>
       /// Fixed at true; unlike the properties below, it is not looked up in the settings table.
       /// </summary>
       public readonly bool UsePasswords = true;

       /// <summary>
       /// Backing store for every setting-based property; loadSettingsFromXML replaces it with a
       /// new dataset.
       /// </summary>
       SignInSettingsDS _dsSet;
		
		public bool SignAllOutOnClose { get { return GetBool("SignAllOutOnClose"); } }
		public bool ShowPlanOnSignIn { get { return GetBool("ShowPlanOnSignIn"); } }
		public int IgnoreSigninsLessThan { get { return GetInt("IgnoreSigninsLessThan"); }  }
		public int UpdateInterval { get { return GetInt("UpdateInterval"); } }
		public bool EnableBreaks { get { return GetBool("EnableBreaks"); } }
		public bool ShowUpdateButton { get { return GetBool("ShowUpdateButton"); } }
        public bool ShowAccBreak { get { return GetBool("ShowAccBreak"); } }
        /// <summary>
        /// A missing or unparsable key yields 0 before the enum conversion, with ByName passed as
        /// the fallback.
        /// </summary>
        public SignInSort SignInSort { get { return (SignInSort) CConvertUtils.ToEnum(typeof(SignInSort), GetInt("SignInSort"), SignInSort.ByName); } }
        /// <summary>
        /// Unlike the other integer settings, a missing or unparsable key defaults to 1 here before
        /// conversion.
        /// </summary>
        public InterfaceType InterfaceType { get { return (InterfaceType) CConvertUtils.ToEnum(typeof(InterfaceType), GetInt("InterfaceType", 1), InterfaceType.Keyboard); } }
        public int TouchDigitCnt { get { return GetInt("TouchDigitCnt", 0); } }
        public int AllowedWorkPlaceID { get { return GetInt("AllowedWorkPlaceID"); } }
        public bool DisplayFingerprint { get { return GetBool("DisplayFingerprint"); } }
        public int MatchingThreshold { get { return GetInt("MatchingThreshold"); } }
        public byte FingerprintMatchType { get { return (byte) GetInt("FingerprintMatchType"); } }
        public int FingerprintCaptureTimeout { get { return GetInt("FingerprintCaptureTimeout"); } }
        public byte FingerprintSecurityLevel { get { return (byte) GetInt("FingerprintSecurityLevel"); } }
        public byte FingerprintCaptureQuality { get { return (byte) GetInt("FingerprintCaptureQuality"); } }
        public string FingerprintEnrollCode { get { return GetString("FingerprintEnrollCode"); } }
		public bool MaximizeWindow { get { return GetBool("MaximizeWindow"); } }
        public bool UseOfflineSystem { get { return GetBool("UseOfflineSystem"); } }
        public bool SendToBackground { get { return  GetBool("SendToBackground");} }
		public int UpdateClientInterval { get { return GetInt("UpdateClientInterval"); } }
		public string AutoUpdateVersionLimit { get { return GetString("AutoUpdateVersionLimit");} }
		public bool ShowSignedIn { get { return GetBool("ShowSignedIn"); } }
		/// <summary>
		/// Plain field, not read from the settings table, so callers may change it directly.
		/// </summary>
		public bool ConfirmOnClose = true;
		
		/// <summary>
		/// Set only by Load, from the registry value SignInClientGUID.
		/// </summary>
		Guid _guidClient;
		public Guid GuidClient { get { return _guidClient; } }
		int _nTopWorkPlaceID;
        public int TopWorkPlaceID { get { return _nTopWorkPlaceID; } }

		public CSignInSettings()
		{
			_dsSet = new SignInSettingsDS();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the managed dataset is released, and only when called with true.
		/// </summary>
		protected virtual void Dispose(bool bDisposing)
		{
			if( bDisposing && (_dsSet != null) )
				_dsSet.Dispose();
		}

		/// <summary>
		/// True only when the key exists and its value is "TRUE" in any letter case or exactly "1";
		/// "yes", " 1" or a missing key all give false.
		/// </summary>
		private bool GetBool(string sKey)
		{
			return (_dsSet.TSettings.FindBysKey(sKey)!=null) 
				&& ((_dsSet.TSettings.FindBysKey(sKey).sValue.ToUpper().Equals("TRUE")) || (_dsSet.TSettings.FindBysKey(sKey).sValue.Equals("1")));
		}

		private int GetInt(string sKey)
		{
			return GetInt(sKey, 0);
		}
		/// <summary>
		/// Any exception, including the null dereference when the key is absent, returns nDefault.
		/// </summary>
		private int GetInt(string sKey, int nDefault)
		{
			try
			{
				return CConvertUtils.ToInt(_dsSet.TSettings.FindBysKey(sKey).sValue, nDefault);
			}
			catch (Exception)
			{
				return nDefault;
			}
		}

		/// <summary>
		/// A missing key makes the row lookup throw, which is turned into an empty string.
		/// </summary>
		private string GetString(string sKey)
		{
			try
			{
				return _dsSet.TSettings.FindBysKey(sKey).sValue;
			}
			catch (Exception)
			{
				return "";
			}
		}


		private int GetParsedTime(string sKey)
		{
			short 				nTime = -1;
			string sTime = _dsSet.TSettings.FindBysKey(sKey).sValue;
			CParseUtils.ParseTime(sTime, MinutesRounding.Up, false, false, ref nTime);
			return nTime;
		}

       /// <summary>
       /// The registry read must come first because the workplace ID is the stored-procedure
       /// parameter. An empty SignInClientGUID makes the Guid constructor throw a FormatException
       /// before the workplace check runs. A TopWorkPlace of 0 or absent stops loading with a
       /// user-facing exception.
       /// </summary>
       public void Load(CRegistryAccess reg, RALVONO.Staff.DALC.CDALC dalc)
       {
          // Reading client id and workplace from registry
          _guidClient = new Guid(reg.GetStringRegistryValue("", "SignInClientGUID", ""));

          _nTopWorkPlaceID = reg.GetIntRegistryValue("", "TopWorkPlace", 0);
          if (_nTopWorkPlaceID == 0)
             throw new StaffExceptionUserMessage("Ukendt Arbejdssted specificeret. SignIn kan ikke fortsætte");

          // Read settings from the database
          dalc.FillDataSet(_dsSet, "ralvono_SignIn_GetSettings48", new object[2] { "@nWorkPlaceID", _nTopWorkPlaceID }, new string[2] { "TSettings", "TSignInUserControls" });

          // Allow updates to sValue
          _dsSet.TSettings.sValueColumn.ReadOnly = false;

          // Save the allowed Workplace
          SignInSettingsDS.TSettingsRow r = _dsSet.TSettings.FindBysKey("AllowedWorkPlaceID");
          // A blank AllowedWorkPlaceID falls back to the top workplace, so a value of "" with
          // TopWorkPlace 42 becomes "42". This runs before the App.config loop so that config can
          // still override it. Clearing ReadOnly above lets both this write and the overrides
          // change sValue.
          if (r != null && r.sValue.Trim().Length == 0)
             r.sValue = _nTopWorkPlaceID.ToString();

          // Find overridden values in App.config
          foreach (string s in System.Configuration.ConfigurationManager.AppSettings.AllKeys)
             if (_dsSet.TSettings.FindBysKey(s) != null)
                _dsSet.TSettings.FindBysKey(s).sValue = System.Configuration.ConfigurationManager.AppSettings[s];
             else
                _dsSet.TSettings.AddTSettingsRow(s, System.Configuration.ConfigurationManager.AppSettings[s]);
       }

       /// <summary>
       /// Same registry checks and App.config overrides as the database overload, but no database
       /// fill, so rows come only from App.config or from whatever the dataset already held.
       /// </summary>
       public void Load(CRegistryAccess reg)
       {
          // Reading client id and workplace from registry
          _guidClient = new Guid(reg.GetStringRegistryValue("", "SignInClientGUID", ""));

          _nTopWorkPlaceID = reg.GetIntRegistryValue("", "TopWorkPlace", 0);
          if (_nTopWorkPlaceID == 0)
             throw new StaffExceptionUserMessage("Ukendt Arbejdssted specificeret. SignIn kan ikke fortsætte");

          // Find overridden values in App.config
          foreach (string s in System.Configuration.ConfigurationManager.AppSettings.AllKeys)
             if (_dsSet.TSettings.FindBysKey(s) != null)
                _dsSet.TSettings.FindBysKey(s).sValue = System.Configuration.ConfigurationManager.AppSettings[s];
             else
                _dsSet.TSettings.AddTSettingsRow(s, System.Configuration.ConfigurationManager.AppSettings[s]);
       }

		/// <summary>
		/// Exposes the live table, not a copy.
		/// </summary>
		public SignInSettingsDS.TSignInUserControlsDataTable TSignInUserControls { get { return _dsSet.TSignInUserControls; } }
		/// <summary>
		/// Matches rows whose nDisplayType equals the enum's byte value; an empty table
		/// short-circuits to false.
		/// </summary>
		public bool HasUserControlsAt(SignInControlDisplayType dt) 
		{ 
			return (_dsSet.TSignInUserControls.Count>0) && (_dsSet.TSignInUserControls.Select("nDisplayType=" + ((byte) dt).ToString()).Length>0);
		}

		/// <summary>
		/// Rows for the display type are viewed sorted on nSort and their sText values are joined
		/// with Environment.NewLine as separator; no matching rows gives "".
		/// </summary>
		public string GetUserControlLabel(SignInControlDisplayType dt)
		{
			DataView dv = CDataUtils.CreateView(_dsSet.TSignInUserControls,"nDisplayType=" + ((byte) dt).ToString(), "nSort", false);
			if (dv.Count==0) return "";
			else
			{
				string s = "";
				foreach(DataRowView drv in dv)
				{
					s = CStringUtils.AppendToString(s, ((SignInSettingsDS.TSignInUserControlsRow) drv.Row).sText, Environment.NewLine);
				}
				return s;
			}
		}

		/// <summary>
		/// Unequal row counts reject early. Settings rows must then match by key with a
		/// case-sensitive value comparison. User-control rows are matched by ID and compared as
		/// whole rows joined with "|".
		/// </summary>
		public bool Equals(CSignInSettings sigSettings) 
		{
			if (_dsSet.TSettings.Rows.Count!=sigSettings._dsSet.TSettings.Rows.Count) return false;
			if (_dsSet.TSignInUserControls.Rows.Count!=sigSettings._dsSet.TSignInUserControls.Rows.Count) return false;

			foreach(SignInSettingsDS.TSettingsRow r in _dsSet.TSettings.Rows)
			{
				SignInSettingsDS.TSettingsRow rc = sigSettings._dsSet.TSettings.FindBysKey(r.sKey);
				if (rc == null) return false;
				if (!rc.sValue.Equals(r.sValue)) return false;
			}

			foreach(SignInSettingsDS.TSignInUserControlsRow r in _dsSet.TSignInUserControls.Rows)
			{
				SignInSettingsDS.TSignInUserControlsRow rc = sigSettings._dsSet.TSignInUserControls.FindBynSignInUserControlID(r.nSignInUserControlID);
				if (rc == null) return false;
				if (CDataUtils.RowToString(rc, "|") != CDataUtils.RowToString(r, "|")) return false;
			}
			return true;
		}

		/// <summary>
		/// Serializes both tables, including any App.config overrides applied by Load.
		/// </summary>
		public string getSettingsInXML()
		{
			return this._dsSet.GetXml();
		}

		/// <summary>
		/// A null stream still replaces the current dataset with an empty one, after which all
		/// properties return their fallbacks. DTDs are prohibited and no resolver is set, so
		/// external references in the XML are not fetched. GuidClient and TopWorkPlaceID are left
		/// unchanged.
		/// </summary>
		public void loadSettingsFromXML(System.IO.Stream stream)
		{
			SignInSettingsDS ds = new SignInSettingsDS();
			if (stream != null)
			{
				XmlReaderSettings xrs = new XmlReaderSettings();
				xrs.DtdProcessing = DtdProcessing.Prohibit;
				xrs.XmlResolver = null;
				using (XmlReader xr = XmlReader.Create(stream, xrs))
					ds.ReadXml(xr);
			}
			_dsSet = ds;
		}
	}
}
