/*
 * Wraps an exception with a source, title and message, records the current vCC user, and can show
 * a message box while the instance is being built. The static LogError overloads build an instance
 * and pass it to one private LogError, which writes to the trace log when tracing is active, then
 * to the database error log, then to the event log. The database and event-log steps each catch
 * their own failures and report them on Trace, so a failed database insert does not stop the
 * event-log write.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using prileno.CommonLib.ExceptionHandler;
using prileno.CommonLib.Provider.Database;
using static prileno.vCCAPI.Helper.TraceLogAccessor;
using prileno.vCCAPI.Resources;
using static prileno.vCCAPI.Resources.ResourcesAccessor;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.User;

namespace prileno.vCCCommonLib.ExceptionHandler
{
	public class vCCException : CustomException
	{
		/// <summary>
		/// Event-log source name and the stored procedure used for the database error record.
		/// </summary>
		private const string EVENTLOG_SOURCE = "vCC";
		private const string STOREDPROC_NAME_Desktop = "vCCInsertErrorLog";
		public vCCExceptionSource vASource
		{
			get{return m_vASource;}
		}
		private vCCExceptionSource m_vASource;
		private bool m_showMsgBox;

		/// <summary>
		/// The user name is taken only when the thread principal's identity is a vCCIdentity.
		/// Otherwise User keeps whatever the base class set.
		/// </summary>
		public vCCException(CustomExceptionType	exType, Exception e, vCCExceptionSource source, string title, string message)
			: base(exType, e, source.ToString(), title, message, String.Empty)
		{
			if(Thread.CurrentPrincipal.Identity is vCCIdentity)
			{
				base.User = ((vCCIdentity) Thread.CurrentPrincipal.Identity).FullName;
			}

			m_vASource = source;
			m_showMsgBox = false;
		}

		/// <summary>
		/// The message box appears inside the constructor, before the caller logs or throws. If the
		/// title or the message is empty, the title falls back to the exception's type name and the
		/// message is rebuilt from e.Message plus a resource hint. A supplied message is therefore
		/// discarded whenever the title alone is empty.
		/// </summary>
		public vCCException(CustomExceptionType	exType, Exception e, vCCExceptionSource source, string title, string message, bool msgBox)
			: base(exType, e, source.ToString(), title, message, String.Empty)
		{
			SetUserAndSource(source);			
			m_showMsgBox = msgBox;
			if(msgBox == true)
			{
				string tmpTitle;
				string tmpMessage;
				if((title.Equals(String.Empty)) || (message.Equals(String.Empty)))
				{
					if(title.Equals(String.Empty))
						tmpTitle = e.GetType().ToString();
					else
						tmpTitle = title;
					tmpMessage = e.Message + Environment.NewLine + Environment.NewLine + GetResources.ResError("vCCException.MoreInformation.Text");
				}
				else
				{
					tmpTitle = title;
					tmpMessage = message;
				}
				ShowMessageBox(exType, tmpTitle, tmpMessage);
			}
		}

		public vCCException(CustomExceptionType	exType, vCCExceptionSource source, string title, string message)
			: base(exType, source.ToString(), title, message, String.Empty)
		{
			SetUserAndSource(source);
			m_showMsgBox = false;
		}

		/// <summary>
		/// With no inner exception there is no fallback text, and title and message are shown
		/// exactly as passed.
		/// </summary>
		public vCCException(CustomExceptionType	exType, vCCExceptionSource source, string title, string message, bool msgBox)
			: base(exType, source.ToString(), title, message, String.Empty)
		{
			SetUserAndSource(source);
			m_showMsgBox = msgBox;
			if(msgBox == true)
				ShowMessageBox(exType, title, message);
		}

		public void LogError()
		{
			LogError(this);
		}

		private void SetUserAndSource(vCCExceptionSource source)
		{
			if(Thread.CurrentPrincipal.Identity is vCCIdentity)
			{
				base.User = ((vCCIdentity) Thread.CurrentPrincipal.Identity).FullName;
			}

			m_vASource = source;
		}

		/// <summary>
		/// Each overload casts vCCExceptionType to CustomExceptionType by numeric value, builds an
		/// instance and logs it. The msgBox variants show the box during construction, before
		/// anything is logged.
		/// </summary>
		public static void LogError(vCCExceptionType exType, Exception e, vCCExceptionSource source, string title)
		{
			vCCException vAEx = new vCCException((CustomExceptionType)exType, e, source, title, String.Empty);
			LogError(vAEx);
		}

		public static void LogError(vCCExceptionType exType, Exception e, vCCExceptionSource source, string title, bool msgBox)
		{
			vCCException vAEx = new vCCException((CustomExceptionType)exType, e, source, title, String.Empty, msgBox);
			LogError(vAEx);
		}

		public static void LogError(vCCExceptionType exType, Exception e, vCCExceptionSource source, string title, string message)
		{
			vCCException vAEx = new vCCException((CustomExceptionType)exType, e, source, title, message);
			LogError(vAEx);
		}

		public static void LogError(vCCExceptionType exType, Exception e, vCCExceptionSource source, string title, string message, bool msgBox)
		{
			vCCException vAEx = new vCCException((CustomExceptionType)exType, e, source, title, message, msgBox);
			LogError(vAEx);
		}

		public static void LogError(vCCExceptionType exType, vCCExceptionSource source, string title, string message)
		{
			vCCException vAEx = new vCCException((CustomExceptionType)exType, source, title, message);
			LogError(vAEx);
		}

		public static void LogError(vCCExceptionType exType, vCCExceptionSource source, string title, string message, bool msgBox)
		{
			vCCException vAEx = new vCCException((CustomExceptionType)exType, source, title, message, msgBox);
			LogError(vAEx);
		}

		/// <summary>
		/// Writes to up to three outputs in order: trace, database, event log.
		/// </summary>
		private static void LogError(vCCException vAEx)
		{
			//TraceLog
			if(TraceLog.TraceActivated)
			{
				TraceLog.LogTrace("Error occured - Details of the Exception...");
				TraceLog.LogTrace("    " + vAEx.Title);
				TraceLog.LogTrace("    " + vAEx.Message);
				TraceLog.LogTrace("    " + vAEx.Details);
				TraceLog.LogTrace("    " + vAEx.StackTrace);
			}

			//DB
			string storedProcDesktop = STOREDPROC_NAME_Desktop;
			try
			{
				// In offline mode this return leaves LogError itself, so the event-log step below
				// is not reached either.
				if(GetXmlConfiguration.OfflineMode)
					return;
				// Opened inside the try: without a database (file mode) the failure is traced
				// like any other, and the event log is still written.
				IDbProvider dbProvider = GetDbProvider.GetProvider();
				vAEx.InsertErrorLogToDatabase(dbProvider, storedProcDesktop);
			}
			catch(Exception e)
			{
				Trace.WriteLine("Error occures while store error to Database:");
				Trace.WriteLine(e.ToString());
			}

			//EventLog	
			try
			{
				// A missing LogStackTrace setting, or one equal to false in any letter case,
				// writes the event entry with the single-argument call. Any other value passes
				// true.
				if(GetXmlConfiguration.GetValueAsString("LogStackTrace", false) == null 
					|| GetXmlConfiguration.GetValueAsString("LogStackTrace", false).ToLower().Equals("false"))
				{
					vAEx.InsertErrorLogToEventLog(EVENTLOG_SOURCE);
				}
				else
				{
					vAEx.InsertErrorLogToEventLog(EVENTLOG_SOURCE, true);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine("Error occures while store error to EventLog:");
				Trace.WriteLine(e.ToString());
			}
		}

		private static void ShowMessageBox(CustomExceptionType exType, string title, string message)
		{
			// The caption is the product name, and the type picks the icon, with unlisted types
			// using the information icon. Title and message are separated by two carriage returns.
			string msgBoxCaption = StandardStrings.GetString(StandardStringTypes.ProductName);
			switch(exType)
			{
				case CustomExceptionType.CriticalError:
					MessageBox.Show(title + "\r" + "\r" + message,
						msgBoxCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					break;

				case CustomExceptionType.Warning:
					MessageBox.Show(title + "\r" + "\r" + message,
						msgBoxCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					break;

				case CustomExceptionType.Information:
					MessageBox.Show(title + "\r" + "\r" + message,
						msgBoxCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					break;

				default:
					MessageBox.Show(title + "\r" + "\r" + message,
						msgBoxCaption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);	
					break;
			}
		}

	}
}
