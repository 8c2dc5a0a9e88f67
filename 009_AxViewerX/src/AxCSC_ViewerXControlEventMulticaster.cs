/*
 * Receives callbacks through the _INorneLorVNCViewerEvents interface and forwards each one to the
 * owning AxCSC_ViewerXControl by calling its matching Raise method, with the control itself as
 * sender. Callbacks that carry no data get a fresh EventArgs. Those that carry data wrap their
 * arguments in one of the argument classes declared below, and the delegates at the end give
 * handlers typed access to them. AuthenticationFailed is the one callback that returns a value:
 * the flag handlers set on its argument object is copied back to the caller.
 */
using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using AxHost = System.Windows.Forms.AxHost;
using ViewerX;

namespace AxViewerX
{
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM sees only the
    /// implemented event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxCSC_ViewerXControlEventMulticaster : _INorneLorVNCViewerEvents
    {
        /// <summary>
        /// Set once in the constructor and used by every callback, so a null parent makes each
        /// callback throw NullReferenceException.
        /// </summary>
        private AxCSC_ViewerXControl parent;

        public AxCSC_ViewerXControlEventMulticaster(AxCSC_ViewerXControl parent)
        {
            this.parent = parent;
        }

        public virtual void Connected()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnConnectedEvent(parent, e);
        }

        public virtual void Disconnected()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnDisconnected(parent, e);
        }

        public virtual void ServerDimension(int nWidth, int nHeight)
        {
            // Width and height are passed through unchanged, with no checks on their range.
            _INorneLorVNCViewerEvents_ServerDimensionEvent e = new _INorneLorVNCViewerEvents_ServerDimensionEvent(
                nWidth, nHeight);
            parent.RaiseOnServerDimension(parent, e);
        }

        public virtual void ScreenUpdated()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnScreenUpdated(parent, e);
        }

        public virtual void Connecting()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnConnecting(parent, e);
        }

        public virtual void RequestShow()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnRequestShow(parent, e);
        }

        public virtual void RequestHide()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnRequestHide(parent, e);
        }

        public virtual void ConnectionAccepted(string bstrServerAddress)
        {
            // The address string is stored as received, so a null from the caller reaches handlers
            // as null.
            _INorneLorVNCViewerEvents_ConnectionAcceptedEvent e = new _INorneLorVNCViewerEvents_ConnectionAcceptedEvent(
                bstrServerAddress);
            parent.RaiseOnConnectionAccepted(parent, e);
        }

        public virtual void AuthenticationFailed(AuthenticationStage stage, out bool pbCancelAndDontPromptForPassword)
        {
            _INorneLorVNCViewerEvents_AuthenticationFailedEvent e = new _INorneLorVNCViewerEvents_AuthenticationFailedEvent(
                stage);
            parent.RaiseOnAuthenticationFailed(parent, e);
            // The flag is read only after RaiseOnAuthenticationFailed returns, so whatever
            // handlers set during that call becomes the out value. If no handler sets it, false is
            // returned.
            pbCancelAndDontPromptForPassword = e.pbCancelAndDontPromptForPassword;
        }
    }

    public class _INorneLorVNCViewerEvents_ServerDimensionEvent
    {
        public int nWidth;
        public int nHeight;

        public _INorneLorVNCViewerEvents_ServerDimensionEvent(int nWidth, int nHeight)
        {
            this.nWidth = nWidth;
            this.nHeight = nHeight;
        }
    }

    public class _INorneLorVNCViewerEvents_ConnectionAcceptedEvent
    {
        public string bstrServerAddress;

        public _INorneLorVNCViewerEvents_ConnectionAcceptedEvent(string bstrServerAddress)
        {
            this.bstrServerAddress = bstrServerAddress;
        }
    }

    public class _INorneLorVNCViewerEvents_AuthenticationFailedEvent
    {
        public AuthenticationStage stage;
        /// <summary>
        /// A public field, so handlers can set it. It is false until one does, and that false is
        /// what AuthenticationFailed then returns.
        /// </summary>
        public bool pbCancelAndDontPromptForPassword;

        public _INorneLorVNCViewerEvents_AuthenticationFailedEvent(AuthenticationStage stage)
        {
            this.stage = stage;
        }
    }

    // event delegates
    public delegate void _INorneLorVNCViewerEvents_ServerDimensionEventHandler(object sender, _INorneLorVNCViewerEvents_ServerDimensionEvent e);
    /// <summary>
    /// Each delegate takes the matching argument class as its e parameter.
    /// </summary>
    public delegate void _INorneLorVNCViewerEvents_ConnectionAcceptedEventHandler(object sender, _INorneLorVNCViewerEvents_ConnectionAcceptedEvent e);
    public delegate void _INorneLorVNCViewerEvents_AuthenticationFailedEventHandler(object sender, _INorneLorVNCViewerEvents_AuthenticationFailedEvent e);
}
