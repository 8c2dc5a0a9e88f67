/*
 * Declares the Unicode msi.dll entry points for reading and writing installer properties, plus the
 * two Win32 result codes the wrappers test for.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace prileno.CommonLib.MsiInterfaces
{
    internal sealed class NativeMethods
    {
        internal enum Error : uint
        {
            SUCCESS = 0,
            /// <summary>
            /// MsiGetProperty returns this when the buffer is too small; callers treat every other
            /// non-zero code as failure.
            /// </summary>
            MORE_DATA = 234,
        }

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        internal extern static uint MsiGetProperty(IntPtr hInstall, String szName, StringBuilder szValueBuf, ref uint cchValueBuf);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        internal extern static uint MsiSetProperty(IntPtr hInstall, String szName, String szValue);             
    }

}
