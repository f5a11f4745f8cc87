/*
 * Defines an exception hierarchy rooted at StaffException, an ApplicationException, with
 * subclasses for data-layer, internal, fatal and user-facing errors. Each subclass forwards the
 * message and inner exception to the base, and two of them prefix the message in their
 * single-string constructor. The fatal and user-message kinds each carry one extra read-only value
 * that is fixed when the exception is constructed.
 */
using System;
using System.Xml.XPath;
using System.CodeDom.Compiler;

namespace RALVONO.Staff.Shared
{
    /// <summary>
    /// Summary description for StaffException
    /// To use this exception class: StaffException ex1 = new StaffException("Something is really wrong.");
    /// Note: it is recommended that you write a sub class rather than using this class directly
    /// </summary>
    [Serializable]
    public class StaffException : ApplicationException
    {
        public StaffException()
        {
        }

        public StaffException(string message)
            : base(message)
        {
        }

        public StaffException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    [Serializable]
    public class StaffExceptionDataLayer : StaffException
    {
        public StaffExceptionDataLayer()
        {
        }

        public StaffExceptionDataLayer(string message)
            : base(message)
        {
        }

        public StaffExceptionDataLayer(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    [Serializable]
    public class StaffExceptionInternal : StaffException
    {
        public StaffExceptionInternal()
        {
        }

        /// <summary>
        /// Only this overload adds the prefix: "x" becomes "Internal Error. x" here, but the
        /// overload that takes an inner exception keeps "x" unchanged.
        /// </summary>
        public StaffExceptionInternal(string message)
            : base("Internal Error. " + message)
        {
        }

        public StaffExceptionInternal(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    [Serializable]
    public class StaffExceptionFatal : StaffException
    {
        /// <summary>
        /// Stays false unless the bool constructor sets it, because the string constructors never
        /// touch it.
        /// </summary>
        bool _bAllowAppAutoRestart = false;

        public bool AllowAppAutoRestart { get { return _bAllowAppAutoRestart; } }

        /// <summary>
        /// Sets only the restart flag, so the message is the base default.
        /// </summary>
        public StaffExceptionFatal(bool bAllowAppAutoRestart)
        {
            _bAllowAppAutoRestart = bAllowAppAutoRestart;
        }

        /// <summary>
        /// Adds the same "Internal Error. " prefix that StaffExceptionInternal uses, but the
        /// overload that takes an inner exception does not.
        /// </summary>
        public StaffExceptionFatal(string message)
            : base("Internal Error. " + message)
        {
        }

        public StaffExceptionFatal(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    [Serializable]
    public class StaffExceptionUserMessage : StaffException
    {
        /// <summary>
        /// Defaults to Error, so the constructors that take no status argument report Error.
        /// </summary>
        private MessageStatus _statusMsg = MessageStatus.Error;

        public MessageStatus MessageStatus { get { return _statusMsg; } }


        public StaffExceptionUserMessage()
        {
        }

        public StaffExceptionUserMessage(string message)
            : base(message)
        {
        }

        public StaffExceptionUserMessage(string message, MessageStatus status)
            : base(message)
        {
            _statusMsg = status;
        }

        public StaffExceptionUserMessage(string message, MessageStatus status, Exception inner)
            : base(message, inner)
        {
            _statusMsg = status;
        }
    }
}
