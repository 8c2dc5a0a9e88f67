/*
 * Builds a jalraLiaMessage from content, type, details and exception, optionally logs it, then
 * displays it. Every overload without buttons reaches the six-argument ShowMessage. When the
 * UseMessagesWindow profile setting is on, that method sends the message to the connection
 * manager's messages window and falls back to a message box if this throws. With the setting off,
 * it records the message with the manager and always shows a box as well. The overloads that take
 * MessageBoxButtons skip the manager and return the user's DialogResult.
 */
using System;
using System.Windows.Forms;

using prileno.vCCCommonLib;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCCommonLib.Configuration;

using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib
{
	public class MessageHandler
	{
		public static void ShowMessage(string content, MessageTypes messageType)
		{
			ShowMessage(content, messageType, string.Empty, false, false);
		}
		
		public static void ShowMessage(string content, MessageTypes messageType, 
            Exception exception, bool logError)
		{
			ShowMessage(content, messageType, exception, logError, false);
		}
		
		public static void ShowMessage(string content, MessageTypes messageType, 
            string details, bool logError)
		{
			ShowMessage(content, messageType, details, logError, false);
		}

		public static void ShowMessage(string content, MessageTypes messageType, 
            Exception exception, bool logError, bool dontShow)
		{
			ShowMessage(content, messageType, string.Empty, exception, logError, dontShow);
		}
		
		public static void ShowMessage(string content, MessageTypes messageType, 
            string details, bool logError, bool dontShow)
		{
			ShowMessage(content, messageType, details, null, logError, dontShow);
		}
		
		/// <summary>
		/// Logging happens before display and ignores dontShow, so logError true with dontShow true
		/// logs silently. For example, ShowMessage("Saved", Information) arrives with empty
		/// details, no exception and logError false; with the setting on, it reaches only
		/// ShowMessages.
		/// </summary>
		public static void ShowMessage(string content, MessageTypes messageType, 
            string details, Exception exception, bool logError, bool dontShow)
		{
			jalraLiaMessage message = CreateMessage(content, messageType, details, exception);
			
			if (logError)
				CreateLogEntry(message);
			
			if (!dontShow)
			{
				bool enableMessages = prileno.vCCCommonLib.Configuration.ProfileData.GetValueAsBoolean(prileno.vCCCommonLib.Configuration.ProfileKeys.UseMessagesWindow);
				bool showMessageBox = false;

				if (enableMessages)
				{
					try
					{
						// Any exception thrown while reaching or calling the manager switches this
						// call to a message box instead.
						ConnectionManagerAccessor.ConnectionManager.ShowMessages(message);
					}
					catch (Exception)
					{
						showMessageBox = true;
					}
				}
				else
				{
					try
					{
						// Failures here are ignored, because the box below is shown either way.
						ConnectionManagerAccessor.ConnectionManager.AddMessage(message);
					}
					catch (Exception)
					{
					}

					showMessageBox = true;
				}

				if (showMessageBox)
					ShowMessageBox(message, MessageBoxButtons.OK);
			}
		}

		public static DialogResult ShowMessage(string content, MessageTypes messageType, 
            Exception exception, bool logError, MessageBoxButtons buttons)
		{
			return ShowMessage(content, messageType, string.Empty, exception, logError, buttons);
		}
		
		public static DialogResult ShowMessage(string content, MessageTypes messageType, 
            string details, bool logError, MessageBoxButtons buttons)
		{
			return ShowMessage(content, messageType, details, null, logError, buttons);
		}

		/// <summary>
		/// The box is modal, so the caller waits for the user's answer; the messages window is not
		/// involved.
		/// </summary>
		public static DialogResult ShowMessage(string content, MessageTypes messageType, 
            string details, Exception exception, bool logError, MessageBoxButtons buttons)
		{
			jalraLiaMessage message = CreateMessage(content, messageType, details, exception);
			
			if (logError)
				CreateLogEntry(message);
			
			return ShowMessageBox(message, buttons);
		}

		private static jalraLiaMessage CreateMessage(string content, MessageTypes messageType, string details, 
            Exception exception)
		{
			jalraLiaMessage message = new jalraLiaMessage();
			message.DateCreated = DateTime.Now;
			message.Content     = content;
			message.Details     = details;
			message.MessageType = messageType;
			message.Exception   = exception;

			return message;
		}

		private static DialogResult ShowMessageBox(jalraLiaMessage message, MessageBoxButtons buttons)
		{
			string details = string.Empty;
			
			// Explicit details take priority, and the exception text is used only when details are
			// empty. For example, empty details with an exception message of "Access denied" shows
			// the content, a line break, then "Access denied".
			if (message.Details != string.Empty)
				details = Environment.NewLine + message.Details;
			else if (message.Exception != null && message.Exception.Message != string.Empty)
				details = Environment.NewLine + message.Exception.Message;

			return MessageBox.Show(message.Content + details, Resources.ProductName, 
                buttons, message.MessageBoxIcon);
		}
		
		private static void CreateLogEntry(jalraLiaMessage message)
		{
			string details = string.Empty;
			
			if (message.Details != string.Empty)
				details = Environment.NewLine + message.Details;

			// Only the details are appended to the logged text. The exception itself goes to the
			// overload that accepts it, and the log type comes from the message's MessageTypevCC.
			if (message.Exception == null)
				vCCException.LogError(message.MessageTypevCC, vCCExceptionSource.vRemoteDesktop, 
                    Resources.ProductName, message.Content + details, false);
			else
				vCCException.LogError(message.MessageTypevCC, message.Exception, 
                    vCCExceptionSource.vRemoteDesktop, Resources.ProductName, message.Content + details, false);
		}
	}
}
