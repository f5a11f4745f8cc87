/*
 * Event argument that carries an exception to the event's handlers.
 */
using System;

namespace RALVONO.Staff.Shared {
    public class ExceptionEventArg : EventArgs {

        public Exception Exception;
        public ExceptionEventArg( Exception ex ) {
            this.Exception = ex;
        }
    }


}
