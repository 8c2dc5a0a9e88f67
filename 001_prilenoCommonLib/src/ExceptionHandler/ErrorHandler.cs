/*
 * Holds up to two caller-supplied delegates and forwards each ThrowException overload to its
 * matching one: the Exception overload goes to the ErrorHandlerByException delegate, the other to
 * the ErrorHandlerByString delegate. When the matching delegate was not supplied the call does
 * nothing, so whether anything is thrown depends entirely on the delegate.
 */
using System;
using prileno.CommonLib.ExceptionHandler;

namespace prileno.CommonLib.ExceptionHandler
{
    public class ErrorHandler
    {
        private ErrorHandlerByException m_errorEx = null;
        private ErrorHandlerByString m_errorStr = null;

        public ErrorHandler(ErrorHandlerByException error)
        {
            m_errorEx = error;
        }

        public ErrorHandler(ErrorHandlerByString error)
        {
            m_errorStr = error;
        }

        public ErrorHandler(ErrorHandlerByException error1, ErrorHandlerByString error2)
        {
            m_errorEx = error1;
            m_errorStr = error2;
        }

        public void ThrowException(CustomExceptionType type, Exception e, string title, string details)
        {
            if (m_errorEx != null)
            {
                m_errorEx(type, e, title, details);
            }
        }

        public void ThrowException(CustomExceptionType type, string title, string details)
        {
            if (m_errorStr != null)
            {
                m_errorStr(type, title, details);
            }
        }
    }
}
