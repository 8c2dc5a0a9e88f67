/*
 * Hosts a CSC_ViewerXControlClass that fills the whole control and passes each property and method
 * straight to it, keeping no state of its own. The constructor hooks the viewer's Connecting,
 * Connected and Disconnected events to handlers on an AxCSC_ViewerXControlEventMulticaster built
 * with this wrapper. The multicaster calls the internal Raise methods, and each of those invokes
 * the matching public event. A public event with no hooked viewer event fires only when its Raise
 * method is called. BeginInit and EndInit do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ViewerX;

namespace AxViewerX
{
    /// <summary>
    /// Windows Forms wrapper of the VNC viewer control in the shape of its ActiveX wrapper: it
    /// creates the viewer, shows it over its whole area, forwards the viewer's properties and
    /// methods, and raises the viewer's events as OnXxx events through
    /// AxCSC_ViewerXControlEventMulticaster. It derives from Control, not AxHost, as the viewer
    /// here is a managed control and no COM object is hosted.
    /// </summary>
    public class AxCSC_ViewerXControl : Control, ISupportInitialize
    {
        /// <summary>
        /// Every property and method below reads or calls this instance. Replacing it would also
        /// require hooking the three viewer events again.
        /// </summary>
        private CSC_ViewerXControlClass ocx;
        /// <summary>
        /// The multicaster is given this wrapper so that its handlers can reach the Raise methods.
        /// </summary>
        private AxCSC_ViewerXControlEventMulticaster eventMulticaster;

        /// <summary>
        /// Each event stays null until a handler is attached. The Raise methods check for that.
        /// </summary>
        public event EventHandler OnConnectedEvent;
        public event EventHandler OnDisconnected;
        public event _INorneLorVNCViewerEvents_ServerDimensionEventHandler OnServerDimension;
        public event EventHandler OnScreenUpdated;
        public event EventHandler OnConnecting;
        public event EventHandler OnRequestShow;
        public event EventHandler OnRequestHide;
        public event _INorneLorVNCViewerEvents_ConnectionAcceptedEventHandler OnConnectionAccepted;
        public event _INorneLorVNCViewerEvents_AuthenticationFailedEventHandler OnAuthenticationFailed;

        public AxCSC_ViewerXControl()
        {
            ocx = new CSC_ViewerXControlClass();
            // Dock Fill makes the viewer cover the client area and resize together with the
            // wrapper.
            ocx.Dock = DockStyle.Fill;
            Controls.Add(ocx);
            // The viewer raises only the events it can really report (see CSC_ViewerXControlClass).
            eventMulticaster = new AxCSC_ViewerXControlEventMulticaster(this);
            // The multicaster has to exist before these lines, because its handler methods are the
            // ones being attached.
            ocx.Connecting += eventMulticaster.Connecting;
            ocx.Connected += eventMulticaster.Connected;
            ocx.Disconnected += eventMulticaster.Disconnected;
        }

        /// <summary>
        /// The viewer is created with the wrapper, so there is nothing to defer.
        /// </summary>
        public void BeginInit()
        {
        }

        /// <summary>
        /// A designer's BeginInit/EndInit pair has no effect, because the viewer is already fully
        /// set up in the constructor.
        /// </summary>
        public void EndInit()
        {
        }

        #region Properties
        /// <summary>
        /// Values are not cached here, so a read returns whatever the viewer holds at that moment.
        /// </summary>
        public virtual string ServerIP
        {
            get { return ocx.ServerIP; }
            set { ocx.ServerIP = value; }
        }

        public virtual int ServerPort
        {
            get { return ocx.ServerPort; }
            set { ocx.ServerPort = value; }
        }

        public virtual string Password
        {
            get { return ocx.Password; }
            set { ocx.Password = value; }
        }

        public virtual bool ViewOnly
        {
            get { return ocx.ViewOnly; }
            set { ocx.ViewOnly = value; }
        }

        public virtual ScreenStretchMode StretchMode
        {
            get { return ocx.StretchMode; }
            set { ocx.StretchMode = value; }
        }

        /// <summary>
        /// This property is read-only because only the viewer sets its value.
        /// </summary>
        public virtual string DisconnectReason
        {
            get { return ocx.DisconnectReason; }
        }
        #endregion

        #region Methods of INorneLorVNCViewer2
        /// <summary>
        /// Each method passes its arguments unchanged and returns the viewer's own result.
        /// </summary>
        public virtual void Connect() { ocx.Connect(); }
        public virtual void ConnectEx(string strIP, int nPort, string strPassword) { ocx.ConnectEx(strIP, nPort, strPassword); }
        public virtual void Disconnect() { ocx.Disconnect(); }
        public virtual void SendCAD() { ocx.SendCAD(); }
        public virtual void RequestRefresh() { ocx.RequestRefresh(); }
        public virtual void ShowConnectionInfo() { ocx.ShowConnectionInfo(); }
        public virtual int GetScreenBitmapScaled(int nWidth, int nHeight) { return ocx.GetScreenBitmapScaled(nWidth, nHeight); }
        public virtual void ConnectAsync() { ocx.ConnectAsync(); }
        public virtual void ConnectAsyncEx(string strIP, int nPort, string strPassword) { ocx.ConnectAsyncEx(strIP, nPort, strPassword); }
        public virtual VncConnectionState GetConnectionState() { return ocx.GetConnectionState(); }
        public virtual void SetDormant(bool bDormant) { ocx.SetDormant(bDormant); }
        public virtual void Listen() { ocx.Listen(); }
        public virtual void ListenEx(int port) { ocx.ListenEx(port); }
        public virtual void StopListen() { ocx.StopListen(); }
        /// <summary>
        /// The byte counters come straight from the viewer as ulong, with no conversion.
        /// </summary>
        public virtual ulong GetBytesSent() { return ocx.GetBytesSent(); }
        public virtual ulong GetBytesReceived() { return ocx.GetBytesReceived(); }
        public virtual void OpenFileTransfer() { ocx.OpenFileTransfer(); }
        public virtual void SendCtrlEsq() { ocx.SendCtrlEsq(); }
        public virtual void OpenChat() { ocx.OpenChat(); }
        public virtual void SendCustomKey(int keyCode) { ocx.SendCustomKey(keyCode); }
        public virtual bool IsDormant() { return ocx.IsDormant(); }
        public virtual void SelectSingleWindow(bool bSelect) { ocx.SelectSingleWindow(bSelect); }
        public virtual void SwitchMultiMonitor() { ocx.SwitchMultiMonitor(); }
        public virtual void SendCustomKeyEx(int keyCode, bool bKeyDownEvent) { ocx.SendCustomKeyEx(keyCode, bKeyDownEvent); }
        #endregion

        #region Event raisers called by AxCSC_ViewerXControlEventMulticaster
        /// <summary>
        /// The null check skips the call when no handler is attached, since invoking an empty event
        /// would throw NullReferenceException. The sender is passed on as received from the
        /// multicaster, so it is not necessarily this wrapper.
        /// </summary>
        internal void RaiseOnConnectedEvent(object sender, EventArgs e)
        {
            if (OnConnectedEvent != null)
            {
                OnConnectedEvent(sender, e);
            }
        }

        internal void RaiseOnDisconnected(object sender, EventArgs e)
        {
            if (OnDisconnected != null)
            {
                OnDisconnected(sender, e);
            }
        }

        /// <summary>
        /// Event data of the viewer's own type is passed through unchanged to the handlers.
        /// </summary>
        internal void RaiseOnServerDimension(object sender, _INorneLorVNCViewerEvents_ServerDimensionEvent e)
        {
            if (OnServerDimension != null)
            {
                OnServerDimension(sender, e);
            }
        }

        internal void RaiseOnScreenUpdated(object sender, EventArgs e)
        {
            if (OnScreenUpdated != null)
            {
                OnScreenUpdated(sender, e);
            }
        }

        internal void RaiseOnConnecting(object sender, EventArgs e)
        {
            if (OnConnecting != null)
            {
                OnConnecting(sender, e);
            }
        }

        internal void RaiseOnRequestShow(object sender, EventArgs e)
        {
            if (OnRequestShow != null)
            {
                OnRequestShow(sender, e);
            }
        }

        internal void RaiseOnRequestHide(object sender, EventArgs e)
        {
            if (OnRequestHide != null)
            {
                OnRequestHide(sender, e);
            }
        }

        /// <summary>
        /// This event passes the viewer's connection-accepted data through unchanged, like the
        /// other typed events.
        /// </summary>
        internal void RaiseOnConnectionAccepted(object sender, _INorneLorVNCViewerEvents_ConnectionAcceptedEvent e)
        {
            if (OnConnectionAccepted != null)
            {
                OnConnectionAccepted(sender, e);
            }
        }

        /// <summary>
        /// This event passes the viewer's authentication-failure data through unchanged. It fires
        /// only through this method, because no viewer event is hooked to it in the constructor.
        /// </summary>
        internal void RaiseOnAuthenticationFailed(object sender, _INorneLorVNCViewerEvents_AuthenticationFailedEvent e)
        {
            if (OnAuthenticationFailed != null)
            {
                OnAuthenticationFailed(sender, e);
            }
        }
        #endregion
    }
}
