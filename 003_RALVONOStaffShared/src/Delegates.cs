using System;
using System.Collections;

namespace RALVONO.Staff.Shared
{
	#region UI Delegates

	public delegate void StringDelegate (string sParam);
	#endregion

	#region validate dialogs
	/// <summary>
	/// A new instance starts with ok false, so a handler has to set it to true before the check
	/// passes.
	/// </summary>
	public class ValidateEventArg : EventArgs
	{
		public bool ok;

		public ValidateEventArg()
		{
			this.ok = false;
		}
	}

	public delegate void ValidateEventHandler(object sender, ValidateEventArg arg);

	/// <summary>
	/// s is never set here, so a new instance holds null until a handler assigns it.
	/// </summary>
	public class StringEventArg : EventArgs
	{
		public string s;

		public StringEventArg() {

		}
	}

	public delegate void StringEventHandler(object sender, StringEventArg arg);
	#endregion

	#region misc

	public delegate bool ValidateObjectDelegate(object obj);
	/// <summary>
	/// The whole set of values is passed at once as a single Hashtable.
	/// </summary>
	public delegate bool ValidateObjectsDelegate(Hashtable htValues);
	public delegate void VoidDelegate();
	#endregion
}
