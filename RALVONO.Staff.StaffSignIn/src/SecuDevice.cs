/*
 * Holds one enumerated scanner's ID, name and instance number, as built by DiscoverDevices. The
 * values are fixed at construction.
 */
using SecuGen.SecuBSPPro.Windows;

namespace RALVONO.Staff.StaffSignIn
{
	/// <summary>
	/// Encapsulates a fingerscanner device
	/// </summary>
	public class SecuDevice
	{
		public SecuDevice(short deviceID, string deviceName, int deviceInstNum)
		{
			DeviceID = deviceID;
			DeviceName = deviceName;
			DeviceInstanceNumber = deviceInstNum;
		}

		public short DeviceID { get; private set; }
		public string DeviceName { get; private set; }
		public int DeviceInstanceNumber { get; private set; }

		/// <summary>
		/// Returning the name lets a device be shown directly in list controls.
		/// </summary>
		public override string ToString()
		{
			return DeviceName;
		}
	}
}
