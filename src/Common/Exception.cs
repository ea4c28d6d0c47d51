/*
 * Defines exception types and a central reporter. CancelException marks a user cancel.
 * infoException carries a severity, a creation time and a detail text that is appended to Message;
 * time and detail survive serialization. errorOut.Report turns an exception into a message box
 * whose title and icon follow the severity, filtered by a ShowType mask. Reports are serialized by
 * a named mutex. InitializeUnhandledExceptionHandler hooks the app domain so unhandled exceptions
 * are logged to file through ProtocolCenter.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Common.Interfaces;

namespace Common
{
    /// <summary>
    /// This exception is raised if the user has cancelled the operatione.g. clicked the cancel button
    /// </summary>
    /// <remarks>The user should know that because he triggered this exception, so nothing (e.g. dialog or messagebox) has to be shown</remarks>
    public class CancelException : ApplicationException
    {
        public CancelException()
            : base()
        {
        }
    }

    [Serializable]
    public class infoException : System.ApplicationException, ISerializable
    {
        // Members
        private DateTime errorTime = DateTime.Now;
        /// <summary>
        /// Empty unless a constructor with a detail argument supplies one.
        /// </summary>
        private String detailedMessage = string.Empty;
        private MsgType messageType = MsgType.Error;
        // Properties
        public MsgType MessageType
        {
            get { return messageType; }
        }

        public DateTime ErrorTime
        {
            get { return errorTime; }
        }

        public String DetailedMessage
        {
            get { return detailedMessage; }
        }

        // Constructors

        public infoException()
            : base()
        {
        }

        public infoException(String message, MsgType msgType)
            : base(message)
        {
            errorTime = DateTime.Now;
            detailedMessage = string.Empty;
            messageType = msgType;
        }

        public infoException(String message, Exception inner, MsgType msgType)
            : base(message, inner)
        {
            errorTime = DateTime.Now;
            detailedMessage = string.Empty;
            messageType = msgType;
        }

        public infoException(String message, String detailed, Exception inner, MsgType msgType)
            : base(message, inner)
        {
            errorTime = DateTime.Now;
            detailedMessage = detailed;
            messageType = msgType;
        }

        /// <summary>
        /// Restores time and detail. The severity is not among the serialized values, so a
        /// deserialized instance keeps the field default Error.
        /// </summary>
        public infoException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            errorTime = info.GetDateTime("ErrorTime");
            detailedMessage = info.GetString("DetailedMessage");
        }

        public infoException(String message, String detailed, MsgType msgType)
            : base(message)
        {
            errorTime = DateTime.Now;
            detailedMessage = detailed;
            messageType = msgType;
        }

        #region Public Methods

        public override string Message
        {
            get
            {
                // The detail is always appended after two newlines, even when empty, so "Timeout"
                // with no detail becomes "Timeout\n\n".
                return base.Message + "\n\n" + detailedMessage;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ErrorTime", errorTime);
            info.AddValue("DetailedMessage", detailedMessage);
        }
        #endregion


        public enum MsgType
        {
            Info,
            Attention,
            Error,
            Warning
        }
    }

    public static class errorOut
    {
        /// <summary>
        /// Being named, the mutex is shared by every process that opens the same name, so reports
        /// from several running instances wait for one another.
        /// </summary>
        static System.Threading.Mutex m_MutexReport = new System.Threading.Mutex(false, "errorOut");

        [Flags]
        public enum ShowType
        {
            /// <summary>
            /// Always (0) disables filtering; the other values are bit flags that can be combined
            /// to pick which severities are shown.
            /// </summary>
            Always = 0,
            InfoDebug = 1,
            AttentionDebug = 2,
            ErrorDebug  = 4,
            WarningDebug = 8,
        }

        public static void Report(System.Exception e)
        {
            Report(e, ShowType.Always, string.Empty);
        }

        public static void Report(Exception e, string text)
        {
            Report(e, ShowType.Always, text);
        }

        public static void Report(Exception e, ShowType showType)
        {
            Report(e, showType, string.Empty);
        }

        public static void Report(System.Exception e, ShowType showType, string text)
        {
            try
            {
                string typeText;
                bool msgShowable = true;
                MessageBoxIcon icon;
                bool debugMode = false;

                m_MutexReport.WaitOne();

                string s = ToString(e, text);
                infoException.MsgType msgType = infoException.MsgType.Error;
                // Compares exact types, so classes derived from infoException are reported with
                // Error severity.
                if (e.GetType() == typeof(infoException))
                {
                    msgType = ((infoException)e).MessageType;
                }

                ShowType st;

                switch (msgType)
                {
                    case infoException.MsgType.Info:
                        st = ShowType.InfoDebug;
                        typeText = "Info";
                        icon = MessageBoxIcon.Information;
                        break;
                    case infoException.MsgType.Attention:
                        st = ShowType.AttentionDebug;
                        typeText = "Attention";
                        icon = MessageBoxIcon.None;
                        break;
                    case infoException.MsgType.Warning:
                        st = ShowType.WarningDebug;
                        typeText = "Warning";
                        icon = MessageBoxIcon.Warning;
                        break;
                    default:
                        st = ShowType.ErrorDebug;
                        typeText = "Error";
                        icon = MessageBoxIcon.Error;
                        break;
                }
                if (!debugMode)
                {
                    // A severity is shown when the mask is Always or contains its bit. With
                    // InfoDebug|WarningDebug (9), a warning (8) passes since 8 & 9 = 8, while an
                    // error (4) is hidden since 4 & 9 = 0.
                    if (showType != ShowType.Always && (st & showType) != st)
                    {
                        msgShowable = false;
                    }
                }
                // Thread aborts are never shown, whatever the mask.
                if (e.GetType() == typeof(System.Threading.ThreadAbortException))
                {
                    msgShowable = false;
                }
                if (msgShowable)
                {
                    // The box is modal and shown while the mutex is held, so other reports block
                    // until the user closes it.
                    MessageBox.Show(s, typeText, MessageBoxButtons.OK, icon);
                }
            }
            finally
            {
                // Released in finally so a failed Show does not leave later reports waiting
                // forever.
                m_MutexReport.ReleaseMutex();
            }
        }

        public static string ToString(Exception e)
        {
            return ToString(e, string.Empty);
        }

        public static string ToString(Exception e, string text)
        {
            // text must not be null, since its Length is read. "Failed" with text "disk" gives
            // "Failed\ndisk"; an empty text leaves the message unchanged.
            string message = string.Empty;

            try
            {
                message = e.Message;
                if (text.Length > 0)
                {
                    message += "\n";
                    message += text;
                }
            }
            finally
            {
            }
            return message;
        }

        public static void DbgExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            // Assumes the unhandled object is an Exception; it is logged at ERROR level with FILE
            // logging and no dialog.
            Exception e = (Exception)args.ExceptionObject;

            ProtocolCenter.Add(Interfaces.LogbookTypes.RaiseCategory.ERROR, Interfaces.LogbookTypes.Logging.FILE, e);
        }

        public static void InitializeUnhandledExceptionHandler()
        {
            // Each call adds another subscription, so calling it twice logs every unhandled
            // exception twice.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(DbgExceptionHandler);
        }

    }
}
