/*
 * Delegate types for callbacks taking ints, objects, bools and strings, plus an exception handler.
 */
using System;

namespace RALVONO.Staff.Shared
{
	public delegate string IntToStringDelegate(int nInput);
	public delegate int IntToIntDelegate(int nParam);
	public delegate void IntDelegate(int nParam);
	public delegate string IntObjectToStringDelegate(int nInput, object oParam);
	public delegate string IntBoolToStringDelegate(int nInput, bool bInput);
	public delegate void BoolStringDelegate(bool bInput, string sInput);
	public delegate void IntObjectDelegate(int nId, object oParam);
	/// <summary>
	/// Passes the Exception itself as the second argument instead of an EventArgs subclass.
	/// </summary>
	public delegate void ExceptionEventHandler(object sender, Exception ex);
}
