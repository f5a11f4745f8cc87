/*
 * Wraps one VSignIns row and exposes its columns as properties. The current break is derived from
 * the row's child break rows. Break and sign-out requests go to the owning CSignInContainer, but
 * only when the row is not flagged offline; otherwise they silently do nothing.
 */
using RALVONO.Staff.Shared;
using System.Data;

namespace RALVONO.Staff.StaffSignIn
{
	public class CSignIn
	{
		/// <summary>
		/// Status values of a sign-in row, as SignInStatus.
		/// </summary>
		public enum State : byte
		{
			/// <summary>
			/// Present has the same byte value as SignInStatus.SignedIn.
			/// </summary>
			Present = (byte)SignInStatus.SignedIn
		}

		private CSignInContainer _cont;
		private SignInDS.VSignInsRow _rwSignIn;

		internal CSignIn(CSignInContainer cont, SignInDS.VSignInsRow rwSignIn)
		{
			this._cont = cont;
			this._rwSignIn = rwSignIn;
		}

		public CDT CDTBegin
		{
			get
			{
				// Builds a new CDT from the date and begin columns on every read.
				return new CDT(this._rwSignIn.ndDate, this._rwSignIn.ntBegin);
			}
		}

		public int ID
		{
			get
			{
				return this._rwSignIn.nSignInID;
			}
		}

		public SignInDS.VSignInsRow Row
		{
			get
			{
				return this._rwSignIn;
			}
		}

		public int CurrentBreakID
		{
			get
			{
				SignInDS.VSignInBreaksRow rwSignInBreak = this.CurrentBreakRow;
				if (rwSignInBreak == null)
				{
					// 0 means that no break is in progress.
					return 0;
				}
				else
				{
					return rwSignInBreak.nSignInBreakID;
				}
			}
		}

		public bool IsOnBreak
		{
			get
			{
				return !(this.CurrentBreakRow == null);
			}
		}

		public SignInStatus SignInStatus
		{
			get
			{
				return (SignInStatus)this._rwSignIn.nCurrentStatus;
			}
		}

		public bool IsDeleted
		{
			get
			{
				// A deleted or detached row is reported here; reading the columns of a deleted
				// DataRow throws in ADO.NET.
				return this.Row.RowState == DataRowState.Detached || this.Row.RowState == DataRowState.Deleted;
			}
		}

		public bool HasOfflineChanges
		{
			get
			{
				return this._rwSignIn.bOffline;
			}
		}

		public SignInDS.VSignInBreaksRow CurrentBreakRow
		{
			get
			{
				// Any child break row counts as an open break, and the first one returned is
				// treated as the current one.
				SignInDS.VSignInBreaksRow[] aryBreaks = this._rwSignIn.GetVSignInBreaksRows();
				if (aryBreaks == null || aryBreaks.Length == 0)
				{
					return null;
				}
				else
				{
					return aryBreaks[0];
				}
			}
		}

		public void StartBreak()
		{
			// When the row carries offline changes, the request is dropped without an exception.
			if (!this.HasOfflineChanges)
			{
				this._cont.StartBreak(this);
			}
		}

        public void EndBreak()
		{
			if (!this.HasOfflineChanges)
			{
				this._cont.EndBreak(this);
			}
		}

		public void SignOut(int nMinMinutes, int nMaxMinutes)
		{
			if (!this.HasOfflineChanges)
			{
				this._cont.SignOut(this, nMinMinutes, nMaxMinutes);
			}
		}
	}
}
