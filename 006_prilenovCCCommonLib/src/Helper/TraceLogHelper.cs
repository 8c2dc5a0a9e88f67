using System;

using System.IO;
using System.Windows.Forms;

using prileno.vCCCommonLib.ExceptionHandler;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Writes trace messages to a file.
	/// </summary>
	public class TraceLogHelper: prileno.vCCAPI.Helper.ITraceLog
	{
		private StreamWriter m_TraceWriter;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="traceFileName">Name of trace file</param>
		public TraceLogHelper(string traceFileName)
		{
			try
			{
				// no trace file used
				if (String.IsNullOrEmpty(traceFileName))
				{
					m_TraceWriter = null;
					return;
				}

				// create trace file
				m_TraceWriter = File.CreateText(traceFileName);
			}
			catch (Exception) // Unable to open trace file...
			{
				// Either answer leaves the writer null, so TraceActivated is false afterwards.
				DialogResult result = MessageBox.Show("The specified trace file could not be opened. Do you want to continue without writing a trace?", "Trace", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

				// User doesn't want to continue...
				if (result == DialogResult.No)
				{
					return;
				}

				// Continue without a trace file
				m_TraceWriter = null;
			}
		}

		/// <summary>
		/// Boolean member whether trace is activated or not
		/// </summary>
		public bool TraceActivated
		{
			get
			{
				return (m_TraceWriter != null);
			}
		}

		/// <summary>
		/// Log trace message
		/// </summary>
		/// <param name="message">Trace message</param>
		public void LogTrace(string message)
		{
			//Append messages with a time stamp
			if (TraceActivated)
			{
				try
				{
					m_TraceWriter.WriteLine(DateTime.Now.ToLongTimeString() + "  " + message);
					// Flushing after every line keeps the file complete up to the last message if
					// the process ends abruptly.
					m_TraceWriter.Flush();
				}
				catch (Exception ex)
				{
					// Write errors are logged and not rethrown, so tracing never stops the caller.
					vCCException.LogError(vCCExceptionType.Error, ex, vCCExceptionSource.vCC, "Error writing trace file...");
				}
			}
		}
	}
}
