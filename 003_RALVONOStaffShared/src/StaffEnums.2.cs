namespace RALVONO.Staff.Shared
{
	public enum ClientFileGroup
	{
		OracleClient				= 4,
	}

	public enum DataExportType
	{
		None						= 1,
		Lovbjerg					= 4,
		Pbj,
	}

	/// <summary>
	/// Starts at 4: Request 4, Processing 5, Done 6, Abandoned 7.
	/// </summary>
	public enum GeneralReportTaskStatus
	{
		Request						= 4,
		Processing,
		Done,
		Abandoned,
	}

	public enum GridColType
	{
		None						= 1,
		EmployeeGridColumn			= 4,
		WeekGridColumn,
	}
}
