using System;
using System.Diagnostics;

namespace prileno.CommonLib
{
	/// <summary>
	/// Writes diagnostic messages and exceptions to the trace listeners, for errors that are
	/// caught and otherwise ignored.
	/// </summary>
	public static class TraceHelper
	{
		public static void Write(string message)
		{
			Trace.WriteLine(message);
		}

		public static void Write(Exception e)
		{
			Trace.WriteLine(e.ToString());
		}

		public static void Write(string message, Exception e)
		{
			Trace.WriteLine(message + ": " + e.ToString());
		}
	}
}
