namespace RALVONO.Staff.StaffSignIn
{
	/// <summary>
	/// Holds plain values that SaveSettings copies into the SDK init info; no range checks are done
	/// here.
	/// </summary>
	public class FingerEngineSettings
	{
		/// <summary>
		/// Security level for fingerprints (Higher = better)
		/// </summary>
		public int SecurityLevel { get; set; }

		/// <summary>
		/// Minimum brightness level (Between 1-100, higher = better)
		/// </summary>
		public int MinimumCaptureQuality { get; set; }

		/// <summary>
		/// Capture/scanning timeout (In miliseconds)
		/// </summary>
		public int CaptureTimeOut { get; set; }

		public FingerEngineSettings() { }
	}
}
