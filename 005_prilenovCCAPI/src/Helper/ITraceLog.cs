namespace prileno.vCCAPI.Helper
{
    /// <summary>
    /// TraceActivated can be checked before building a costly message for LogTrace.
    /// </summary>
    public interface ITraceLog
    {
        /// <summary>Returns true if the trace is activated</summary>
        bool TraceActivated { get; }
        /// <summary>
        /// Appends a message to the logfile. Timestamp and thread ID is added automatically.
        /// </summary>
        /// <param name="message"></param>
        void LogTrace(string message);
    }
}
