/*
 * Declares the delegate signatures shared in this namespace: a string callback, a no-argument
 * callback, sender-plus-argument event handlers, and predicates that check one object or a
 * Hashtable of values.
 */
using System;
using System.Collections;

namespace RALVONO.Staff.Shared
{
	#region UI Delegates

	public delegate void StringDelegate (string sParam);
	#endregion

	#region validate dialogs
	public delegate void ValidateEventHandler(object sender, ValidateEventArg arg);

	public delegate void StringEventHandler(object sender, StringEventArg arg);
	#endregion

	#region misc

	public delegate bool ValidateObjectDelegate(object obj);
	public delegate bool ValidateObjectsDelegate(Hashtable htValues);
	public delegate void VoidDelegate();
	#endregion
}
