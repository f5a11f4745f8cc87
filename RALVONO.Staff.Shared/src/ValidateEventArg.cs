/*
 * Event argument for validation: a handler reads InputItem, sets ValidatedOK and may replace
 * ErrorMessage. ValidatedOK starts false, InputItem is set only by the constructor, and the
 * message defaults to ml.ml_string for id 28.
 */
using System;
using MultiLang;

namespace RALVONO.Staff.Shared {
    public class ValidateEventArg : EventArgs {
        private bool _bValidatedOK;
        private object _oValue;
        private string _sErrorMessage = ml.ml_string( 28, "Ugyldigt input" );

        public ValidateEventArg() {
        }

        public ValidateEventArg( object oInputItem ) {
            _oValue = oInputItem;
        }

        public string ErrorMessage {
            get { return _sErrorMessage; }
            set { _sErrorMessage = value; }
        }

        public bool ValidatedOK {
            get { return _bValidatedOK; }
            set { _bValidatedOK = value; }
        }

        public object InputItem {
            get { return _oValue; }
        }
    }
}
