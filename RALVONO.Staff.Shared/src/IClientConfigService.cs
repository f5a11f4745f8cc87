/*
 * Contract for checking an organization and customer pair and loading that customer's data as a
 * DataTable.
 */
using System.Data;

namespace RALVONO.Staff.Shared
{
	public interface IClientConfigService
	{
		bool CheckCustomer(string sOrganization, string sCustomer);
		DataTable GetCustomerData(string sOrganization, string sCustomer);
	}
}
