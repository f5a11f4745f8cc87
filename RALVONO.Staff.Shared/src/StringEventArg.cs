/*
 * Carries one string, the label, to an event's handlers.
 */
using System;

namespace RALVONO.Staff.Shared
{
    public class StringEventArg : EventArgs
    {
        public string Label;
        public StringEventArg(string sLabel)
        {
            Label = sLabel;
        }
    }
}
