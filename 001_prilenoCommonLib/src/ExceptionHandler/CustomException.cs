/*
 * Abstract base for application exceptions that gather a severity type, a source component, a
 * title, details and the messages and stack traces of the whole inner-exception chain. The record
 * can be written to the Windows event log, to a database through a stored procedure, or to an
 * appended text file. Both constructors fill the instance fields through InitExceptionFields, and
 * derived classes choose which protected Insert method to call. The machine name and the flag that
 * limits the event-log failure message box are static, so every instance in the process shares
 * them.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using prileno.CommonLib.Provider.Database;

namespace prileno.CommonLib.ExceptionHandler
{
    public abstract class CustomException : ApplicationException
    {
        private int m_ErrorId;
        private string m_User = string.Empty;
        private CustomExceptionType m_Type;
        private string m_StrVaSource;
        /// <summary>
        /// Read once by the static constructor for the whole process; it is empty when reading the
        /// machine name failed.
        /// </summary>
        private static string m_Machine;
        private string m_Title = string.Empty;
        private string m_Details = string.Empty;
        /// <summary>
        /// Holds the stack traces of the exception and of each inner exception, separated by
        /// newlines; text that is already contained is not added again.
        /// </summary>
        private string m_StackTrace = string.Empty;
        /// <summary>
        /// Static, so the message box about a failed event-log write appears at most once per
        /// process, whichever instance fails.
        /// </summary>
        private static bool m_LogNotPossibleMessage;

        #region Konstruktoren
        /// <summary>
        /// Wraps e: e.Message becomes Message and e becomes InnerException. A null e throws
        /// NullReferenceException while the base arguments are evaluated.
        /// </summary>
        protected CustomException(CustomExceptionType type, Exception e, string source, string title, string details, string hint) : base(e.Message, e)
        {
            InitExceptionFields(type, source, title, details, e.StackTrace);

            // Walks e and then each inner exception. The IndexOf checks keep text from repeating:
            // with details "Timeout" and e.Message "Timeout", no "More details:" block is added
            // for e, and e's own stack trace, already copied by InitExceptionFields, is skipped on
            // the first pass.
            Exception tmpEx = e;
            while (tmpEx != null)
            {
                if (tmpEx.Message.Length > 0 && m_Details.IndexOf(tmpEx.Message) < 0)
                {
                    m_Details += Environment.NewLine + "More details:" + Environment.NewLine
                        + tmpEx.Message + "("
                        + tmpEx.GetType().FullName + ")";
                }
                if (tmpEx.StackTrace != null && m_StackTrace.IndexOf(tmpEx.StackTrace) < 0)
                {
                    m_StackTrace += Environment.NewLine + tmpEx.StackTrace;
                }
                tmpEx = tmpEx.InnerException;
            }
        }

        /// <summary>
        /// For errors with no underlying exception: the title becomes Message and the stack trace
        /// stays empty.
        /// </summary>
        protected CustomException(CustomExceptionType type, string source, string title, string details, string hint) : base(title)
        {
            InitExceptionFields(type, source, title, details, string.Empty);
        }
        #endregion

        /// <summary>
        /// Runs once before the type is first used; a failure reading the machine name is traced
        /// and leaves Machine empty, so the type initializer does not fail.
        /// </summary>
        static CustomException()
        {
            m_LogNotPossibleMessage = true;
            try
            {
                m_Machine = Environment.MachineName;
            }
            catch (Exception e)
            {
                m_Machine = string.Empty;
                TraceHelper.Write("static CustomException()", e);
            }
        }

        /// <summary>
        /// A null or empty title keeps Title as string.Empty, and details are appended with a
        /// trailing newline, so the constructor's "More details:" blocks follow on their own lines.
        /// </summary>
        private void InitExceptionFields(CustomExceptionType type, string source, string title, string details, string stackTrace)
        {
            m_Type = type;
            m_StrVaSource = source;
            // An exception that was never thrown has a null StackTrace; m_StackTrace then stays
            // empty, which the later IndexOf and Length checks rely on.
            if (stackTrace != null)
            {
                m_StackTrace = stackTrace;
            }
            if (title != null && title.Length > 0)
            {
                m_Title = title;
            }
            if (details != null && details.Length > 0)
            {
                m_Details += details + Environment.NewLine;
            }
        }

        #region Eigenschaften
        public int ErrorId
        {
            get { return m_ErrorId; }
        }

        public string User
        {
            get
            {
                return m_User;
            }
            set
            {
                m_User = value;
            }
        }


        public string Machine
        {
            get { return m_Machine; }
        }

        public string StrVaSource
        {
            get { return m_StrVaSource; }
        }

        public string Title
        {
            get { return m_Title; }
        }

        public string Details
        {
            get { return m_Details; }
        }

        /// <summary>
        /// Maps the four known CustomExceptionType values one to one; any other value is logged as
        /// Information.
        /// </summary>
        public EventLogEntryType EventLogType
        {
            get
            {
                switch (m_Type)
                {
                    case CustomExceptionType.Error:
                        return EventLogEntryType.Error;
                    case CustomExceptionType.Warning:
                        return EventLogEntryType.Warning;
                    case CustomExceptionType.Information:
                        return EventLogEntryType.Information;
                    case CustomExceptionType.FailureAudit:
                        return EventLogEntryType.FailureAudit;
                    default:
                        return EventLogEntryType.Information;
                }
            }
        }
        #endregion

        #region Protected Methoden

        /// <summary>
        /// Writes under a fixed event source name, with EventLogType as the entry type. Any
        /// exception from WriteEntry is caught, so logging never throws to the caller; only the
        /// first failure in the process shows a message box.
        /// </summary>
        protected void InsertErrorLogToEventLog(string source, bool logStackTrace)
        {
            try
            {
                EventLog.WriteEntry("prileno", GetLogEntryString(logStackTrace), EventLogType);
            }
            catch (Exception)
            {
                if (m_LogNotPossibleMessage)
                {
                    MessageBox.Show(
                        null,
                        prileno.CommonLib.Properties.Resources.ErrorWritingEventLog,
                        prileno.CommonLib.Properties.Resources.ErrorWritingEventLogTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
                    m_LogNotPossibleMessage = false;
                }
            }
        }

        /// <summary>
        /// Same behaviour as the overload above, but logs the given text instead of
        /// GetLogEntryString.
        /// </summary>
        protected void InsertErrorLogToEventLog(string source, string textToLog)
        {
            try
            {
                EventLog.WriteEntry("prileno", textToLog, EventLogType);
            }
            catch (Exception)
            {
                if (m_LogNotPossibleMessage)
                {
                    MessageBox.Show(
                        null,
                        prileno.CommonLib.Properties.Resources.ErrorWritingEventLog,
                        prileno.CommonLib.Properties.Resources.ErrorWritingEventLogTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
                    m_LogNotPossibleMessage = false;
                }
            }
        }

        /// <summary>
        /// Line order: type and component, exception class, title, then details and user only when
        /// non-empty, then the stack trace only when asked for and present. With type Error and
        /// source "Import", the first line reads "Error from Component &lt;Import&gt;". The 1000 is
        /// only the builder's starting capacity.
        /// </summary>
        protected string GetLogEntryString(bool logStackTrace)
        {
            StringBuilder logMessage = new StringBuilder(1000);
            logMessage.Append(m_Type.ToString() + " from Component <" + m_StrVaSource + ">" + Environment.NewLine);
            logMessage.Append(this.GetType().FullName + Environment.NewLine);
            logMessage.Append(Title + Environment.NewLine);
            if (Details.Length > 0)
            {
                logMessage.Append(Details + Environment.NewLine);
            }
            if (User.Length > 0)
            {
                logMessage.Append("User: " + m_User + Environment.NewLine);
            }
            if (logStackTrace && m_StackTrace.Length > 0)
            {
                logMessage.Append(Environment.NewLine + Environment.NewLine + "StackTrace:" + Environment.NewLine);
                logMessage.Append(m_StackTrace);
            }

            return logMessage.ToString();
        }

        protected void InsertErrorLogToEventLog(string source)
        {
            InsertErrorLogToEventLog(source, false);
        }

        protected void InsertErrorLogToDatabase(IDbProvider prov, string storedProcName)
        {
            prov.SetCommand(storedProcName);
            prov.ClearAllParameters();
            prov.AddParameter("@ErrorTypeId", DbType.Int32, 4, (int)m_Type);
            prov.AddParameter("@ErrorCategory", DbType.String, 100, m_StrVaSource);
            prov.AddParameter("@Title", DbType.String, 1000, m_Title.Replace(Environment.NewLine, "\n"));
            prov.AddParameter("@Details", DbType.AnsiString, 1000, m_Details.ToString().Replace(Environment.NewLine, "\n"));
            prov.AddParameter("@ExceptionMessage", DbType.AnsiString, 256, this.Message.Replace(Environment.NewLine, "\n"));
            prov.AddParameter("@ExceptionStack", DbType.AnsiString, 4000, m_StackTrace.Replace(Environment.NewLine, "\n"));
            prov.AddParameter("@ExceptionType", DbType.String, 100, this.GetType().FullName);
            prov.AddParameter("@Username", DbType.String, 100, m_User);
            prov.AddParameter("@Server", DbType.String, 20, Machine);
            prov.AddParameter("@ErrorId", DbType.Int32, 4, null, ParameterDirection.Output);
            prov.AddParamLastUpdateBy();
            prov.ExecuteNonQuery();
            prov.CloseConnection();
            if (prov.GetOutputParameter("@ErrorId") != DBNull.Value)
            {
                m_ErrorId = Convert.ToInt32(prov.GetOutputParameter("@ErrorId"));
            }
        }

        /// <summary>
        /// Appends one record to filePath, creating the file if it does not exist. The record holds
        /// the local time in the invariant "u" pattern, then source, title, message, exception
        /// class and details joined by " : ". Details can contain line breaks, so one record may
        /// span several lines.
        /// </summary>
        protected void InsertErrorLogToFile(string filePath)
        {
            string timeString = DateTime.Now.ToString("u", DateTimeFormatInfo.InvariantInfo);

            string beschreibung = string.Empty;
            beschreibung += StrVaSource;
            beschreibung += " : ";
            beschreibung += Title;
            beschreibung += " : ";
            beschreibung += this.Message;
            beschreibung += " : ";
            beschreibung += this.GetType().FullName;
            beschreibung += " : ";
            beschreibung += Details.ToString();

            StreamWriter sw = new StreamWriter(filePath, true);
            sw.WriteLine(timeString + " " + beschreibung);
            sw.Close();
        }
        #endregion
    }
}
