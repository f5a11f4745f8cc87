using System;
using System.Data;

namespace RALVONO.Staff.Shared
{
	/// <summary>
	/// The user a container commits its changes for.
	/// </summary>
	public interface IUser
	{
	}

	public interface ISession
	{
		/// <summary>
		/// nCommitOrder is a byte, so orders range from 0 to 255.
		/// </summary>
		void AddCommitItem(DataTable dt, byte nCommitOrder);
	}

	/// <summary>
	/// Disposable container; callers must dispose it after commit or reject.
	/// </summary>
	public interface IStaffDSContainer : IDisposable
	{
		void PostVerifyInit();
		DataSet DataSet { get; }
		bool CommitChanges(IUser user, int nWorkPlaceID);
		void RejectChanges();
		/// <summary>
		/// Table names listed in the order the container commits them.
		/// </summary>
		string[] UpdateOrder { get; }
		void AddChangesToSession(ISession session);
	}
}
