/*
 * EventArgs subclasses that carry one int, two ints, an object, or a bool and a string to event
 * handlers. Each value is set once in the constructor and read back through a get-only property.
 * The delegates in StaffEventHandlers.cs take these types as their second argument.
 */
using System;

namespace RALVONO.Staff.Shared
{
	public class IntEventArg : EventArgs
	{
		private int m_nValue;
		public int Value
		{
			get { return m_nValue; }
		}

		public IntEventArg(int nParam)
		{
			m_nValue = nParam;
		}
	}

	public class IntIntEventArg : EventArgs
	{
		private int m_nValue1;
		public int Value1
		{
			get { return m_nValue1; }
		}

		private int m_nValue2;
		public int Value2
		{
			get { return m_nValue2; }
		}

		public IntIntEventArg(int nValue1, int nValue2)
		{
			m_nValue1 = nValue1;
			m_nValue2 = nValue2;
		}
	}

	public class ObjectEventArg : EventArgs
	{
		private object m_oValue;
		public object Value
		{
			get { return m_oValue; }
		}

		/// <summary>
		/// The reference is stored as passed, null included, so Value hands handlers that same
		/// instance.
		/// </summary>
		public ObjectEventArg(object oParam)
		{
			m_oValue = oParam;
		}
	}

	public class BoolStringEventArg : EventArgs
	{
		private bool m_bValue;
		public bool BoolValue
		{
			get { return m_bValue; }
		}

		private string m_sValue;
		public string StringValue
		{
			get { return m_sValue; }
		}

		public BoolStringEventArg(bool bValue, string sValue)
		{
			m_bValue = bValue;
			m_sValue = sValue;
		}
	}
}
