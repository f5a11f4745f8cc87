using System;

namespace RALVONO.Staff.Shared
{
    public class ObjectEventArg : EventArgs
    {
        public object Object;
        public ObjectEventArg(object oObj)
        {
            Object = oObj;
        }
    }
    public class IntEventArg : EventArgs
    {
        public int Arg;
        public IntEventArg(int nArg)
        {
            Arg = nArg;
        }
    }
    public class IntIntEventArg : EventArgs
    {
        public int Arg1;
        public int Arg2;
        public IntIntEventArg(int nArg1, int nArg2)
        {
            Arg1 = nArg1;
            Arg2 = nArg2;
        }
    }
    public class StringEventArg : EventArgs
    {
        public string Label;
        public StringEventArg(string sLabel)
        {
            Label = sLabel;
        }
    }

    public class BoolStringEventArg : EventArgs
    {
        public string Label;
        public bool Value;
        public BoolStringEventArg(bool bValue, string sLabel)
        {
            Value = bValue;
            Label = sLabel;
        }
    }
}
