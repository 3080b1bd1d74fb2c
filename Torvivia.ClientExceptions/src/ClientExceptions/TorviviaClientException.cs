/*
 * Exceptions raised by the client write themselves to one process-wide logger when constructed, so
 * that logger must be set before any logging constructor runs. A ThreadAbortException is never
 * logged, and Convert passes it through unwrapped. Convert and Log wrap any other foreign
 * exception in a private subclass that forwards text, stack trace, data and type name to the
 * original. The log therefore shows the real exception while callers receive a client exception
 * type.
 */
using System;
using System.Threading;
using ZALVITRO.FormsUtilities;
using ZALVITRO.TSLogging;

namespace Torvivia.ClientExceptions
{
    public class TorviviaClientException : LogExtendedException
    {
        #region Members

        public ClientErrorCode ErrorCode;

        private static TSLogger _logger;
        private static readonly object LoggerSync = new object();

        #endregion

        #region ctors

        public TorviviaClientException(string message, bool log = true) : base(message)
        {
            // Creating the exception is enough to log it, and if no logger has been set the getter
            // throws InvalidOperationException here.
            if (log) Logger.Log(this);
        }

        public TorviviaClientException(Exception exception, bool log = true) : base(exception)
        {
            // An abort passed in as the wrapped exception produces no log entry, though the
            // exception object is still built.
            if (log && !(exception is ThreadAbortException)) Logger.Log(this);
        }

        public TorviviaClientException(string message, Exception exception, bool log = true) : base(message, exception)
        {
            if (log && !(exception is ThreadAbortException)) Logger.Log(this);
        }

        /// <summary>
        /// An inner exception that is already a TorviviaClientException is dropped, so the chain
        /// holds no second client exception.
        /// </summary>
        public TorviviaClientException(Exception exception, string message, bool log = true)
            : base(message, exception is TorviviaClientException ? null : exception)
        {
            if (log && !(exception is ThreadAbortException)) Logger.Log(this);
        }

        #endregion

        #region Overrides

        public override string Name
        {
            // Uses the runtime type, so each subclass reports its own name without overriding; the
            // wrapper overrides this with the wrapped type's full name.
            get { return GetType().Name; }
        }

        public override NamedString[] AdditionalInfo
        {
            get
            {
                // "N0" adds group separators and no decimals, e.g. 12345 becomes "12,345" under an
                // English culture.
                return new[]
                       {
                           new NamedString("GDI-Objects", ProcessResources.GdiCount.ToString("N0")),
                           new NamedString("UserHandles", ProcessResources.UserHandles.ToString("N0")),
                           new NamedString("Handles", ProcessResources.Handles.ToString("N0"))
                       };
            }
        }

        #endregion

        #region Logger

        public static TSLogger Logger
        {
            private get
            {
                // The getter is private, so only this class reads the logger.
                if (_logger == null) throw new InvalidOperationException();
                return _logger;
            }
            set
            {
                lock (LoggerSync)
                {
                    // The first assignment wins and later ones are silently ignored; the lock
                    // keeps two concurrent first sets from both passing the null check.
                    if (_logger == null) _logger = value;
                }
            }
        }

        #endregion

        #region Static Methods

        public static Exception Convert(Exception exception)
        {
            Exception threadAbortException = exception as ThreadAbortException;
            // The result is the input itself for aborts and existing client exceptions; for
            // anything else it is a new wrapper, which logs as it is built.
            if (!(exception is ThreadAbortException))
            {
                threadAbortException = exception as TorviviaClientException;
                if (!(exception is TorviviaClientException)) threadAbortException = new SystemExceptionWrapper(exception);
            }
            return threadAbortException;
        }

        public static void Log(Exception exception)
        {
            // Client exceptions are skipped because they log in their own constructors; the
            // wrapper is created only for that side effect and then discarded.
            if (!(exception is ThreadAbortException) && !(exception is TorviviaClientException))
                new SystemExceptionWrapper(exception);
        }

        #endregion

        #region Nested SystemExceptionWrapper

        private sealed class SystemExceptionWrapper : TorviviaClientException
        {
            private readonly Exception _exception;

            /// <summary>
            /// The base receives the original's inner exception, so the chain skips the original.
            /// Logging is deferred until _exception is assigned, because the forwarding members
            /// below read it.
            /// </summary>
            internal SystemExceptionWrapper(Exception exception)
                : base(exception.Message, exception.InnerException, false)
            {
                _exception = exception;
                Logger.Log(this);
            }

            public override string ToString()
            {
                return _exception.ToString();
            }

            public override System.Collections.IDictionary Data
            {
                get { return _exception.Data; }
            }

            public override Exception GetBaseException()
            {
                return _exception.GetBaseException();
            }

            public override string HelpLink
            {
                get { return _exception.HelpLink; }
                set { _exception.HelpLink = value; }
            }

            public override string Source
            {
                get { return _exception.Source; }
                set { _exception.Source = value; }
            }

            public override string StackTrace
            {
                get { return _exception.StackTrace; }
            }

            public override string Name
            {
                get { return _exception.GetType().FullName; }
            }
        }

        #endregion
    }
}
