/*
 * Enums for pay views, text blob types, session actions, time registration updates and update
 * status.
 */
namespace RALVONO.Staff.Shared
{
	public enum PayViewType
	{
		Totals = 2,
		MonthPayed = 4,
		HrsPayed = 5,
	}
	public enum TextBlobType
	{
		Contract = 0,
		TerminateContract,
	}
	public enum SessionAction
	{
		Nothing = 0,
		SaveData,
		CopyWeeks1,
		CopyWeeks2,
		CopyWeeks3,
		CopyWeeks4,
		CopyWeeks5,
		SaveSchedule,
		ExportDll,
		ExportApprove,
		ModifyPlansDay,
		ModifyEmpPlansDay,
		Export,
		GraphLoadDltQueryStrings,
	}
	public enum TimeRegUpdateType
	{
		Insert = 0,
		InsertComp,
		Update,
		UpdateComp,
		Delete,
		DeleteComp,
	}
	/// <summary>
	/// Marked Flags but numbered 0 to 8 in sequence; ConcurrentModificationMissingDataReplaced (3)
	/// equals ConcurrentModification | MissingDataReplaced.
	/// </summary>
	[System.Flags]
	public enum UpdateStatus : int
	{
		Nothing = 0,
		MissingDataReplaced,
		ConcurrentModification,
		ConcurrentModificationMissingDataReplaced,
		DuplicateKeyTryUpdate,
		ErrorOccurred,
		Ok,
		ModuleCountExceeded,
		Timeout,
	}
}
