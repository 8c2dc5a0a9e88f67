using System;
using System.Windows.Forms;

using prileno.vCCCommonLib.ExceptionHandler;

namespace prileno.jalraLiaCommonLib
{
	/// <summary>
	/// One user message as built by MessageHandler: the text, optional details or exception, and
	/// its type, from which the message box icon and the log entry type follow.
	/// </summary>
	public class jalraLiaMessage
	{
		public DateTime DateCreated;
		public string Content = string.Empty;
		public string Details = string.Empty;
		public MessageTypes MessageType;
		public Exception Exception;

		public MessageBoxIcon MessageBoxIcon
		{
			get
			{
				switch (MessageType)
				{
					case MessageTypes.Warning:
						return MessageBoxIcon.Warning;
					case MessageTypes.Error:
						return MessageBoxIcon.Error;
					case MessageTypes.Question:
						return MessageBoxIcon.Question;
					default:
						return MessageBoxIcon.Information;
				}
			}
		}

		/// <summary>
		/// The log entry type; questions are logged as information.
		/// </summary>
		public vCCExceptionType MessageTypevCC
		{
			get
			{
				switch (MessageType)
				{
					case MessageTypes.Warning:
						return vCCExceptionType.Warning;
					case MessageTypes.Error:
						return vCCExceptionType.Error;
					default:
						return vCCExceptionType.Information;
				}
			}
		}
	}
}
