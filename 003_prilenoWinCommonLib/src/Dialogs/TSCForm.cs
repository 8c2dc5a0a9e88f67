/*
 * Hosts a remote desktop ActiveX client that fills the form's panel and drives one session through
 * it. The constructor creates the client and docks it. ConnectIt copies an RDPParameters object
 * into the client's settings between BeginInit and EndInit, then connects. Closing the form,
 * StopIt and Dispose each disconnect only while the client reports Connected as 1. A disconnect
 * raised by the client hides the form through OnDisconnected instead of closing it.
 */
using AxMSTSCLib;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using prileno.WinCommonLib.Networking;

namespace prileno.WinCommonLib.Dialogs
{
    //***********************************************************************
    // Method :    TSCForm
    // Purpose:    Form dislaying RDP session
    //***********************************************************************
    partial class TSCForm : Form
    {

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    try
                    {
                        // Disconnect is attempted only while the control reports Connected as 1.
                        if (MyRDPClient.Connected == 1)
                        {
                            MyRDPClient.Disconnect();
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed disconnect is written to the application event log under source
                        // "prileno" so that disposal still completes.
                        EventLog.WriteEntry("prileno", "Error diconnecting RDP session: " + e.Message);
                    }
                    finally
                    {
                        // Runs whether or not the disconnect threw, so the container is disposed
                        // once the outer checks pass.
                        components.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private global::System.ComponentModel.IContainer components;

        /// <summary>
        /// Backing field; assign through the property so the OnDisconnected handler follows the
        /// instance.
        /// </summary>
        private AxMsRdpClient _m_clsRDPClient;
        private AxMsRdpClient m_clsRDPClient
        {
            get
            {
                return _m_clsRDPClient;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The delegate is rebuilt on each set; removing a delegate to the same method on
                // the same form unsubscribes the earlier one, so swapping clients leaves no old
                // instance wired to this form and never doubles the subscription.
                IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnectedEventHandler = m_clsRDPClient_OnDisconnected;
                // remove all binaries for the event if it is associated already.
                if ((_m_clsRDPClient != null))
                {
                    _m_clsRDPClient.OnDisconnected -= OnDisconnectedEventHandler;
                }
                _m_clsRDPClient = value;
                // add the event
                if ((_m_clsRDPClient != null))
                {
                    _m_clsRDPClient.OnDisconnected += OnDisconnectedEventHandler;
                }
            }
        }
        /// <summary>
        /// Second name for m_clsRDPClient; writes still go through the synchronized setter, so
        /// event wiring is the same either way.
        /// </summary>
        private AxMsRdpClient MyRDPClient
        {
            get
            {
                return m_clsRDPClient;
            }
            set
            {
                m_clsRDPClient = value;
            }
        }

        //************************************************************************
        // Constructor
        //***************************************************************** *******
        public TSCForm()
        {
            // Subscribed before anything else so StopIt runs whenever the form starts closing.
            Closing += TSCForm_Closing;
            InitializeComponent();
            // Must follow InitializeComponent because panFill exists only after it; assigning
            // through the property attaches OnDisconnected.
            this.MyRDPClient = new AxMsRdpClient();
            panFill.Controls.Add(MyRDPClient);
            MyRDPClient.Dock = DockStyle.Fill;
        }

        //***************************************************************** *******
        // Method :    ConnectIt
        // Purpose:    connect RDP session
        //***************************************************************** *******
        internal void ConnectIt(RDPParameters clsParameters)
        {
            try
            {
                AxMsRdpClient rdpClient = MyRDPClient;
                // Properties are set while the control is in its initialization phase, and Connect
                // is called only after EndInit.
                rdpClient.BeginInit();
                rdpClient.Server = clsParameters.Servername;
                rdpClient.UserName = clsParameters.Username;
                rdpClient.Domain = clsParameters.Domain;
                rdpClient.AdvancedSettings2.ClearTextPassword = clsParameters.Password;
                rdpClient.SecuredSettings.WorkDir = clsParameters.WorkingDirectory;
                rdpClient.SecuredSettings.StartProgram = clsParameters.Program;
                // A port of 0 leaves RDPPort untouched, so the client keeps whatever port it
                // already has.
                if (clsParameters.PortNumber != 0)
                {
                    rdpClient.AdvancedSettings2.RDPPort = clsParameters.PortNumber;
                }
                rdpClient.EndInit();
                rdpClient.Connect();
                rdpClient.Focus();
                rdpClient = null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        //***************************************************************** *******
        // Method :    StopIt
        // Purpose:    stop RDP session
        //***************************************************************** *******
        internal void StopIt()
        {
            try
            {
                // Same guard as Dispose; any exception from the check or the disconnect is
                // discarded, so StopIt never throws into the closing handler.
                if (MyRDPClient.Connected == 1)
                {
                    MyRDPClient.Disconnect();
                }
            }
            catch (Exception ex)
            {
            }
        }

        //***************************************************************** *******
        // Method :    TSCForm_Closing
        // Purpose:    Form Closing eventhandler
        //***************************************************************** *******
        private void TSCForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Disconnects before the form closes; the close itself is not cancelled.
            StopIt();
        }

        //***************************************************************** *******
        // Method :    m_clsRDPClient_OnDisconnected
        // Purpose:    RDP OnDisconnect eventhandler
        //***************************************************************** *******
        private void m_clsRDPClient_OnDisconnected(object sender, AxMSTSCLib.IMsTscAxEvents_OnDisconnectedEvent e)
        {
            try
            {
                // The form is hidden, not closed or disposed, so the caller still holds a live
                // form and client.
                this.Visible = false;
            }
            catch (Exception exc)
            {
            }
        }
    }
}
