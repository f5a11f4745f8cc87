// STAND-IN: a plain stand-in for the fingerprint scanner SDK, which drives a device that is not
// here. It simulates one scanner: a finger is a text file dropped into the folder named by the
// app setting or environment variable SECUGEN_FINGER_DIR. While a window is monitored, placing or
// removing the file sends it the sensor message 0x8100 (WParam 1 on, 0 off). Capture reads the
// file's text as the FIR data; a first line "quality=N" sets the scan quality (100 otherwise).
// VerifyMatch compares two FIR texts; CreateTemplate keeps the data.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SecuGen.SecuBSPPro.Windows
{
	public enum BSPError
	{
		ERROR_NONE = 0,
		ERROR_INVALID_HANDLE = 1,
		ERROR_INVALID_POINTER = 2,
		ERROR_DEVICE_NOT_OPENED = 3,
		ERROR_INVALID_ID = 4,
		ERROR_INVALID_BRIGHTNESS = 5,
		ERROR_INVALID_CONTRAST = 6,
		ERROR_INVALID_GAIN = 7,
		ERROR_INVALID_FIR = 8,
		ERROR_CAPTURE_CANCELED = 9,
		ERROR_DECRYPTION_FAILED = 10,
		ERROR_CHECKSUM_FAILED = 11,
		ERROR_COULD_NOT_OPEN_MATCH_ENGINE = 12,
		ERROR_INVALID_DEVICE_ID = 13,
		ERROR_DEVICE_CANNOT_BE_OPEN = 14,
		/// <summary>
		/// No finger came within the timeout. SignInFingerForm.CaptureFingerThread compares the number
		/// 515 (and 9, ERROR_CAPTURE_CANCELED) for a capture that ended without a finger.
		/// </summary>
		ERROR_CAPTURE_TIMEOUT = 515,
	}

	public enum FIRPurpose
	{
		AUDIT = 1,
	}

	public class BSPInitInfo
	{
		public int SecurityLevel;
		public int IdentifyImageQuality;
		public int DefaultTimeout = 5000;
	}

	public class CaptureWindowOption
	{
		public bool WelcomePage;
		public int WindowStyle;
		public bool ShowFPImage;
		public IntPtr FingerWindow;
	}

	public class FIRInfo
	{
		public short Quality;
	}

	public class SecuBSPMx
	{
		private const int WM_SENSOR_EVENT = 0x8100;
		private BSPInitInfo _init = new BSPInitInfo();
		private bool _bOpen;
		private System.Threading.Timer _monitor;
		private bool _bFingerOn;

		public SecuBSPMx()
		{
			CaptureWindowOption = new CaptureWindowOption();
			FIRInfo = new FIRInfo();
		}

		public CaptureWindowOption CaptureWindowOption { get; private set; }
		public bool EnableAuditData { get; set; }
		public short DeviceID { get; set; }
		public int DeviceNum { get; private set; }
		public string FIRTextData { get; private set; }
		public string AuditFIRTextData { get; private set; }
		public FIRInfo FIRInfo { get; private set; }
		public bool IsMatched { get; private set; }

		/// <summary>
		/// The folder the simulated finger is dropped into, or null when no scanner is attached.
		/// </summary>
		private static string FingerFolder
		{
			get
			{
				string sDir = ConfigurationManager.AppSettings["SECUGEN_FINGER_DIR"] ?? Environment.GetEnvironmentVariable("SECUGEN_FINGER_DIR");
				return string.IsNullOrEmpty(sDir) || !Directory.Exists(sDir) ? null : sDir;
			}
		}

		private static string FingerFile()
		{
			string sDir = FingerFolder;
			return sDir == null ? null : Directory.GetFiles(sDir, "*.txt").OrderBy(s => s).FirstOrDefault();
		}

		public BSPError EnumerateDevice()
		{
			DeviceNum = FingerFolder == null ? 0 : 1;
			return BSPError.ERROR_NONE;
		}

		public short GetDeviceID(int nIndex) { return (short)(nIndex + 1); }
		public string GetDeviceName(short nDeviceID) { return "FDU04"; }
		public int GetDeviceInstanceNum(short nDeviceID) { return nDeviceID - 1; }

		public BSPError OpenDevice()
		{
			if (FingerFolder == null)
				return BSPError.ERROR_DEVICE_CANNOT_BE_OPEN;
			_bOpen = true;
			return BSPError.ERROR_NONE;
		}

		public BSPError CloseDevice()
		{
			if (!_bOpen)
				return BSPError.ERROR_DEVICE_NOT_OPENED;
			_bOpen = false;
			return BSPError.ERROR_NONE;
		}

		public BSPError GetInitInfo(BSPInitInfo info)
		{
			info.SecurityLevel = _init.SecurityLevel;
			info.IdentifyImageQuality = _init.IdentifyImageQuality;
			info.DefaultTimeout = _init.DefaultTimeout;
			return BSPError.ERROR_NONE;
		}

		public BSPError SetInitInfo(BSPInitInfo info)
		{
			_init = info;
			return BSPError.ERROR_NONE;
		}

		/// <summary>
		/// Waits up to DefaultTimeout ms for a finger file and reads it; closing the device ends
		/// the wait as cancelled.
		/// </summary>
		public BSPError Capture(FIRPurpose purpose)
		{
			if (!_bOpen)
				return BSPError.ERROR_DEVICE_NOT_OPENED;
			DateTime dtEnd = DateTime.Now.AddMilliseconds(Math.Max(_init.DefaultTimeout, 0));
			string sFile;
			while ((sFile = FingerFile()) == null)
			{
				if (!_bOpen)
					return BSPError.ERROR_CAPTURE_CANCELED;
				if (DateTime.Now >= dtEnd)
					return BSPError.ERROR_CAPTURE_TIMEOUT;
				Thread.Sleep(100);
			}
			string sText = File.ReadAllText(sFile).Trim();
			FIRInfo.Quality = 100;
			if (sText.StartsWith("quality=", StringComparison.OrdinalIgnoreCase))
			{
				int nEnd = sText.IndexOf('\n');
				FIRInfo.Quality = short.Parse(sText.Substring(8, (nEnd < 0 ? sText.Length : nEnd) - 8).Trim());
				sText = nEnd < 0 ? "" : sText.Substring(nEnd + 1).Trim();
			}
			FIRTextData = sText;
			AuditFIRTextData = EnableAuditData ? sText : null;
			return BSPError.ERROR_NONE;
		}

		public BSPError ExportAuditData(string sAuditData)
		{
			return BSPError.ERROR_NONE;
		}

		/// <summary>
		/// The template of the simulated scanner is the FIR text itself.
		/// </summary>
		public BSPError CreateTemplate(string sFIR1, string sFIR2, string sPayload)
		{
			if (string.IsNullOrEmpty(sFIR1))
				return BSPError.ERROR_INVALID_FIR;
			FIRTextData = sFIR1;
			return BSPError.ERROR_NONE;
		}

		public BSPError VerifyMatch(string sCaptured, string sStored)
		{
			if (sCaptured == null || sStored == null)
				return BSPError.ERROR_INVALID_POINTER;
			IsMatched = sCaptured.Trim() == sStored.Trim();
			return BSPError.ERROR_NONE;
		}

		/// <summary>
		/// While on, the finger folder is watched and the window gets the sensor message as a finger
		/// is placed or removed.
		/// </summary>
		public BSPError MonitorDevice(bool bOn, IntPtr hWnd)
		{
			if (_monitor != null)
				_monitor.Dispose();
			_monitor = null;
			if (!bOn)
				return BSPError.ERROR_NONE;
			Control window = Control.FromHandle(hWnd);
			if (window == null)
				return BSPError.ERROR_INVALID_HANDLE;
			_bFingerOn = FingerFile() != null;
			_monitor = new System.Threading.Timer(delegate
			{
				bool bOnNow = FingerFile() != null;
				if (bOnNow == _bFingerOn || window.IsDisposed)
					return;
				_bFingerOn = bOnNow;
				window.BeginInvoke((MethodInvoker)delegate
				{
					object[] args = { Message.Create(hWnd, WM_SENSOR_EVENT, new IntPtr(bOnNow ? 1 : 0), IntPtr.Zero) };
					typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, args);
				});
			}, null, 200, 200);
			return BSPError.ERROR_NONE;
		}
	}
}
