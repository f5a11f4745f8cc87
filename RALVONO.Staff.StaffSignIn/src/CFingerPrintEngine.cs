/*
 * Wraps a single SecuBSPMx instance to find, open and configure a fingerprint scanner, capture
 * prints and compare them. Initialize discovers devices, picks one, applies the settings and opens
 * it. SaveSettings closes any open device around SetInitInfo and then reopens it. OpenDevice and
 * CloseDevice keep _isDeviceOpen and CurrentOpenDevice in step. Every call that returns a BSPError
 * other than ERROR_NONE is turned into a SecuException that carries the code. Capture and Verify
 * leave their results on the shared API object, which GetLastFIRData, GetScanQuality and Verify
 * read back.
 */
using System;
using SecuGen.SecuBSPPro.Windows;
using RALVONO.Staff.StaffSignIn;

namespace RALVONO.Staff.StaffSignIn
{
	public class CFingerPrintEngine
	{
		/// <summary>
		/// True only between a successful OpenDevice and the next CloseDevice; SaveSettings and
		/// OpenDevice check it to decide whether they must close first.
		/// </summary>
		bool _isDeviceOpen;

		/// <summary>
		/// One API object serves every method, so properties such as FIRTextData, FIRInfo and
		/// IsMatched reflect whatever was last run on it.
		/// </summary>
		readonly SecuBSPMx _secuAPI;
		/// <summary>
		/// Stays null until a SaveSettings call has run to its end, so Settings only ever returns
		/// settings that were fully applied.
		/// </summary>
		FingerEngineSettings _settings;

		public CFingerPrintEngine()
		{
			// The capture window options are set here, before any device is opened.
			// EnableAuditData is turned on so that Capture can export audit data.
			this._secuAPI = new SecuBSPMx();
			this._secuAPI.CaptureWindowOption.WelcomePage = false;
			this._secuAPI.CaptureWindowOption.WindowStyle = 1;
			this._secuAPI.CaptureWindowOption.ShowFPImage = true;
			this._secuAPI.EnableAuditData = true;
		}

		public FingerEngineSettings Settings { get { return this._settings; } }

		/// <summary>
		/// Initializes the fingerprint engine for usage and attempts to open/discover scanner devices.
		/// </summary>
		/// <param name="settings">Settings.</param>
		public void Initialize(FingerEngineSettings settings)
		{
			// This check throws before any device is enumerated or touched.
			if (settings == null)
				throw new ArgumentNullException();

			SecuDevice currentDevice = null;

			// DiscoverDevices throws on enumeration errors itself, so an empty array only means
			// that enumeration succeeded and found no scanners.
			var availableDevices = this.DiscoverDevices();

			if (availableDevices.Length == 0)
				throw new SecuException(BSPError.ERROR_DEVICE_CANNOT_BE_OPEN, "Ingen scanner fundet");

			// The first device whose name equals "FDUO4" exactly (case-sensitive) is chosen; if
			// none matches, the first enumerated device is used.
			foreach (var device in availableDevices)
			{
				if (device.DeviceName.Equals("FDUO4"))
				{
					currentDevice = device;
					break;
				}
			}

			if (currentDevice == null)
			{
				currentDevice = availableDevices[0];
			}
			
			// The settings are applied before opening. On a first call no device is open, so
			// SaveSettings skips its close and reopen. On later calls SaveSettings reopens the old
			// device, and OpenDevice then closes it and opens the chosen one.
			this.SaveSettings(settings);
			this.OpenDevice(currentDevice);
		}
	
		/// <summary>
		/// Set only after a successful open and cleared by CloseDevice, even when closing fails.
		/// </summary>
		public SecuDevice CurrentOpenDevice { get; private set; }
		/// <summary>
		/// Retrieves the PictureBox or Control.Handle used for the fingerprintcontrol.
		/// </summary>
		/// <value>The picture box.</value>
		public IntPtr PictureBox
		{
			// The window handle is passed straight to the capture window options without any
			// check.
			get { return this._secuAPI.CaptureWindowOption.FingerWindow; }
			set { this._secuAPI.CaptureWindowOption.FingerWindow = value; }
		}

		/// <summary>
		/// Used to finetune the fingerprintcapture/scan process.
		/// You must close the device before applying any new settings, hence the "close/open" behaviour.
		/// </summary>
		/// <param name="settings">Settings.</param>
		public void SaveSettings(FingerEngineSettings settings)
		{
			SecuDevice previousDevice = null;

			// The open device is remembered before closing so it can be reopened once the new init
			// info is set. When nothing is open, previousDevice stays null and no reopen happens.
			if (this._isDeviceOpen)
			{
				try
				{
					previousDevice = this.CurrentOpenDevice;
					this.CloseDevice();
				}
				catch (SecuException e)
				{
					throw new SecuException(e.BSPError, "Error occoured closing the device before configuration (See inner exception)", e);
				}
			}

			BSPInitInfo info = new BSPInitInfo();
			// The current init info is read first so that fields not taken from settings keep
			// their present values.
			BSPError error = this._secuAPI.GetInitInfo(info);

			if (error != BSPError.ERROR_NONE)
			{
				switch (error)
				{
					case BSPError.ERROR_INVALID_HANDLE:
						throw new SecuException(error, "Invalid device handle");

					case BSPError.ERROR_INVALID_POINTER:
						throw new SecuException(error, "Invalid device pointer");

					case BSPError.ERROR_DEVICE_NOT_OPENED:
						throw new SecuException(error, "Device not opened");

					case BSPError.ERROR_INVALID_ID:
						throw new SecuException(error, "Device ID refers to a different device");

					default:
						throw new SecuException(error, "Error getting BSPInfo");
				}
			}
			// Only three fields are overwritten. MinimumCaptureQuality goes into
			// IdentifyImageQuality.
			info.SecurityLevel = settings.SecurityLevel;
			info.IdentifyImageQuality = settings.MinimumCaptureQuality;
			info.DefaultTimeout = settings.CaptureTimeOut;

			// If this call fails, the method throws with the device still closed and _settings
			// unchanged.
			error = this._secuAPI.SetInitInfo(info);
			if (error != BSPError.ERROR_NONE)
			{
				switch (error)
				{
					case BSPError.ERROR_INVALID_HANDLE:
						throw new SecuException(error, "Invalid device handle");

					case BSPError.ERROR_INVALID_POINTER:
						throw new SecuException(error, "Invalid device pointer");

					case BSPError.ERROR_DEVICE_NOT_OPENED:
						throw new SecuException(error, "Device not opened");

					case BSPError.ERROR_INVALID_ID:
						throw new SecuException(error, "Device ID refers to a different device");

					case BSPError.ERROR_INVALID_BRIGHTNESS:
						throw new SecuException(error, "Brightness value invalid. Must be between 1-100");

					case BSPError.ERROR_INVALID_CONTRAST:
						throw new SecuException(error, "Contrast value invalid. Must be between 1-100");

					case BSPError.ERROR_INVALID_GAIN:
						throw new SecuException(error, "Gain value invalid. Must be 1, 2, 4 or 8");

					default:
						throw new SecuException(error, "Error getting BSPInfo");
				}
			}

			// Runs only when a device was open on entry.
			if (previousDevice != null)
			{
				try
				{
					this.OpenDevice(previousDevice);
				}
				catch (SecuException e)
				{
					throw new SecuException(e.BSPError, "Error occoured closing the device before configuration (See inner exception)", e);
				}
			}

			// Reached only when SetInitInfo and any reopen have both succeeded.
			this._settings = settings;
		}

		/// <summary>
		/// Closes the device. If the device was never opened properly or errors can occour while closing,
		/// </summary>
		public void CloseDevice()
		{
			// State is cleared before the error is checked, so after a failed close the engine
			// still counts as closed and a later OpenDevice will not try to close again.
			BSPError error = this._secuAPI.CloseDevice();

			CurrentOpenDevice = null;
			this._isDeviceOpen = false;

			if (error != BSPError.ERROR_NONE)
			{
				if (error == BSPError.ERROR_INVALID_HANDLE)
				{
					throw new SecuException(error, "Bad or invalid handle");
				}

				if (error == BSPError.ERROR_DEVICE_NOT_OPENED)
				{
					throw new SecuException(error, "The device was not opened");
				}

				if (error == BSPError.ERROR_INVALID_ID)
				{
					throw new SecuException(error, "The device ID is not a currently opened device");
				}
				throw new SecuException(error, "Error closing the device");
			}
		}

		public void Capture()
		{
			// On success the FIR text and its quality can be read through GetLastFIRData and
			// GetScanQuality.
			BSPError error = this._secuAPI.Capture(SecuGen.SecuBSPPro.Windows.FIRPurpose.AUDIT);

			if (error != BSPError.ERROR_NONE)
			{
				switch (error)
				{
					case BSPError.ERROR_INVALID_HANDLE:
						throw new SecuException(error, "Invalid device handle");
					case BSPError.ERROR_DEVICE_NOT_OPENED:
						throw new SecuException(error, "Device has not been opened");
					case BSPError.ERROR_CAPTURE_CANCELED:
						throw new SecuException(error, "User cancelled operation");
					default:
						throw new SecuException(error, "Error while capturing");
				}
			}

			//Generates and saves FIR1 FIR text 
			this._secuAPI.ExportAuditData(this._secuAPI.AuditFIRTextData);
		}

		public void CreateTemplate(string currentTemplate, string newData)
		{
			// The arguments reach the API in reverse order, newData first and currentTemplate
			// second. Nothing is returned; any failure code becomes a SecuException.
			BSPError error = this._secuAPI.CreateTemplate(newData, currentTemplate, "");

			if (error != BSPError.ERROR_NONE)
			{
				switch (error)
				{
					case BSPError.ERROR_INVALID_HANDLE:
						throw new SecuException(error, "Invalid device handle");
					case BSPError.ERROR_INVALID_POINTER:
						throw new SecuException(error, "Invalid device pointer");
					case BSPError.ERROR_DECRYPTION_FAILED:
						throw new SecuException(error, "Encryption broken on input data");
					case BSPError.ERROR_CHECKSUM_FAILED:
						throw new SecuException(error, "Chechsum on input data failed");
					case BSPError.ERROR_INVALID_FIR:
						throw new SecuException(error, "Input data must be FIR data.");
					default:
						throw new SecuException(error, "Error on creatingTemplate");
				}
			}

		}

		public string GetLastFIRData()
		{
			// Only reads the API property; no capture happens here.
			return this._secuAPI.FIRTextData;
		}

		public short GetScanQuality()
		{
			// Reads the quality from the API's FIRInfo without rescanning.
			return this._secuAPI.FIRInfo.Quality;
		}

		public bool Verify(string captured, string stored)
		{
			// A non-match is not an error: the call returns ERROR_NONE and the answer comes from
			// IsMatched. Only processing failures throw.
			BSPError error = this._secuAPI.VerifyMatch(captured, stored);

			if (error != BSPError.ERROR_NONE)
			{
				switch (error)
				{
					case BSPError.ERROR_INVALID_HANDLE:
						throw new SecuException(error, "Invalid parameter input");

					case BSPError.ERROR_INVALID_POINTER:
						throw new SecuException(error, "Invalid parameter input");

					case BSPError.ERROR_COULD_NOT_OPEN_MATCH_ENGINE:
						throw new SecuException(error, "The verivifation module could not be opened");

					case BSPError.ERROR_DECRYPTION_FAILED:
						throw new SecuException(error, "Encrypted FIR data is broken");

					case BSPError.ERROR_CHECKSUM_FAILED:
						throw new SecuException(error, "Checksum in FIR data was invalid");

					case BSPError.ERROR_INVALID_FIR:
						throw new SecuException(error, "FIR data must be fully processed");

					default:
						throw new SecuException(error, "Unexpected BSP error upon verify match attempt");
				}
			}
			return this._secuAPI.IsMatched;
		}

		public void EnableWindowMonitor(IntPtr windowHandle)
		{
			// Passing true together with a window handle turns device monitoring on for that
			// window.
			BSPError error = this._secuAPI.MonitorDevice(true, windowHandle);
			if (error != BSPError.ERROR_NONE)
			{
				if (error == BSPError.ERROR_INVALID_HANDLE)
				{
					throw new SecuException(error, "Invalid window handle");
				}
				throw new SecuException(error, "Error while enabling monitor");
			}
		}

		public void DisableWindowMonitor()
		{
			// Passing false with IntPtr.Zero turns monitoring off.
			BSPError error = this._secuAPI.MonitorDevice(false, IntPtr.Zero);
			if (error != BSPError.ERROR_NONE)
			{
				if (error == BSPError.ERROR_INVALID_HANDLE)
				{
					throw new SecuException(error, "Invalid window handle");
				}
				throw new SecuException(error, "Error while disabling monitor");
			}
		}

		/// <summary>
		/// Opens a device. Can only be called once initialized properly. Closes current device is any is opened)
		/// </summary>
		/// <param name="device">Device.</param>
		public void OpenDevice(SecuDevice device)
		{
			// An open device is closed first. If that close fails, the wrapped error is thrown and
			// the new device is not opened.
			if (this._isDeviceOpen)
			{
				try
				{
					this.CloseDevice();
				}
				catch (SecuException e)
				{
					throw new SecuException(e.BSPError, "Error closing the current open device (See inner exception)", e);
				}
			}

			// OpenDevice takes no argument, so the target ID has to be set on the API beforehand.
			this._secuAPI.DeviceID = device.DeviceID;

			BSPError error = this._secuAPI.OpenDevice();
			if (error != BSPError.ERROR_NONE)
			{
				if (error == BSPError.ERROR_INVALID_HANDLE)
				{
					throw new SecuException(error, "Error opening the device. Invalid handle.");
				}
				else if (error == BSPError.ERROR_INVALID_DEVICE_ID)
				{
					throw new SecuException(error, "Invalid device ID. Could not open the device");
				}
				else if (error == BSPError.ERROR_DEVICE_CANNOT_BE_OPEN)
				{
					throw new SecuException(error, "Device could not be opened");
				}
				else
				{
					throw new SecuException(error, "Unexpected BSP error while opening the device");
				}
			}

			// State is recorded only after success. On failure _isDeviceOpen stays false, because
			// the earlier CloseDevice already cleared it.
			this._isDeviceOpen = true;
			this.CurrentOpenDevice = device;
		}

		/// <summary>
		/// Discovers available fingerprint reader devices. Returns list of found devices
		/// </summary>
		/// <returns>FPReadDevices[] Array of Devices. If empty, a BSPError exception is thrown</returns>
		public SecuDevice[] DiscoverDevices()
		{
			// The array is sized from DeviceNum right after enumeration and is thrown away on the
			// error paths.
			BSPError error = this._secuAPI.EnumerateDevice();

			SecuDevice[] availableDevices = new SecuDevice[this._secuAPI.DeviceNum];

			if (error == BSPError.ERROR_NONE)
			{
				for (int i = 0; i < this._secuAPI.DeviceNum; i++)
				{
					// Each index maps to a device ID, and that ID is then used to look up the name
					// and instance number; for example, DeviceNum 2 gives a two-element array in
					// enumeration order.
					short deviceID = this._secuAPI.GetDeviceID(i);
					string deviceName = this._secuAPI.GetDeviceName(deviceID).ToString();
					int deviceNumber = this._secuAPI.GetDeviceInstanceNum(deviceID);

					var device = new SecuDevice(deviceID, deviceName, deviceNumber);
					availableDevices[i] = device;
				}

				return availableDevices;
			}
			if (BSPError.ERROR_INVALID_HANDLE == error)
			{
				throw new SecuException(error, "There is an invalid handle in an input function parameter or input field of a data structure");
			}
			if (BSPError.ERROR_INVALID_POINTER == error)
			{
				throw new SecuException(error, "There is an invalid pointer in an input function parameter or input field of a data structure");
			}

			throw new SecuException(error, "Unexpected BSP error");
		}
	}
}
