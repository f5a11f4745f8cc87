using System;
using System.Data;

namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// Typed data set of a workplace's employees, as ralvono_GetWorkPlaceEmployees58 fills it when
	/// the client times an app-server address. No column is read by the client.
	/// </summary>
	[Serializable]
	public partial class EmployeeDS : DataSet
	{
		public EmployeeDS()
		{
			DataSetName = "EmployeeDS";
			Tables.Add(new TEmployeesDataTable(true));
			Tables.Add(new DataTable("TRelEmp_Qual"));
			Tables.Add(new DataTable("TEmpVacationData"));
			Tables.Add(new DataTable("TEmp_PayPeriod"));
			Tables.Add(new DataTable("TEmployments"));
			Tables.Add(new DataTable("TEmpWorkplaces"));
			Tables.Add(new DataTable("TRelEmp_Group"));
		}

		public partial class TEmployeesDataTable : DataTable
		{
			public TEmployeesDataTable(bool bInit) : base("TEmployees") { }
			protected override DataTable CreateInstance() { return new TEmployeesDataTable(true); }
		}
	}
}
