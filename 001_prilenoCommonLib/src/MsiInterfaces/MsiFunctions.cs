/*
 * Wraps the MSI property calls from NativeMethods for the custom actions. Each call turns the uint
 * session into a handle, and any result other than success into an ApplicationException carrying
 * the numeric code.
 */
using System;
using System.Text;

namespace prileno.CommonLib.MsiInterfaces
{
    class MsiFunctions
    {
        internal static String GetProperty(uint Session, String Name)
        {
            IntPtr handle = new IntPtr((Int64)Session);

            StringBuilder sb = new StringBuilder();
            uint size = 0;

            // This first call uses a zero-size buffer to ask only for the length: MSI answers
            // MORE_DATA and writes the value's length in characters, without the terminator, to
            // size.
            NativeMethods.Error err = (NativeMethods.Error)NativeMethods.MsiGetProperty(handle, Name, sb, ref size);
            if (err == NativeMethods.Error.MORE_DATA)
            {
                // Adds room for the terminator; a 3-character value gives size 3 and capacity 4.
                size++;
                sb.Capacity = (int)size;
                err = (NativeMethods.Error)NativeMethods.MsiGetProperty(handle, Name, sb, ref size);
            }

            if (err != NativeMethods.Error.SUCCESS)
            {
                throw new ApplicationException("Exception: " + (uint)err);
            }

            String result = sb.ToString();
            return result;
        }

        internal static void SetProperty(uint Session, String Name, String Value)
        {
            IntPtr handle = new IntPtr((Int64)Session);
            NativeMethods.Error err = (NativeMethods.Error)NativeMethods.MsiSetProperty(handle, Name, Value);
            if (err != NativeMethods.Error.SUCCESS)
            {
                throw new ApplicationException("Exception: " + (uint)err);
            }
        }
    }
}
