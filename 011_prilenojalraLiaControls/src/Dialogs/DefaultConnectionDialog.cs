/*
 * Shows a fixed-size Windows Forms dialog for editing one set of connection parameters in an
 * embedded ConnectionPropertiesControl. The constructor builds a new ConnectionParams, creates the
 * controls, sets the icon, wires the help and credential handlers and swaps in localized texts.
 * When OK is clicked, the edited parameters get the current time and user name and go to
 * ConnectionParams.SetDefaults. The public fields of all eight parameter sections are then written
 * into one change-log entry before the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;

using prileno.jalraLiaCommonLib.Controls;
using prileno.jalraLiaCommonLib.Controls.ConnectionProperties.Credentials;
using prileno.jalraLiaCommonLib.Params;

using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;

namespace prileno.jalraLiaControls.Dialogs
{
  public class DefaultConnectionDialog : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private ConnectionPropertiesControl m_connectionPropertiesControl;
    private System.Windows.Forms.Button m_bOK;
    private System.Windows.Forms.Button m_bCancel;

    #region Sonstiges (Dispose, InitializeComponent)
    /// <summary>
    /// Disposes the designer container only when called with disposing true, then lets the base
    /// form release its own resources.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Both buttons carry a DialogResult and serve as AcceptButton and CancelButton, so Enter and
    /// Esc close the form; the English button and title texts set here are overwritten by
    /// LoadResources.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_bOK = new System.Windows.Forms.Button();
      this.m_bCancel = new System.Windows.Forms.Button();
      this.m_connectionPropertiesControl = new ConnectionPropertiesControl();
      this.SuspendLayout();
      this.m_bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.m_bOK.Location = new System.Drawing.Point( 555, 437 );
      this.m_bOK.Name = "m_bOK";
      this.m_bOK.Size = new System.Drawing.Size( 75, 23 );
      this.m_bOK.TabIndex = 1;
      this.m_bOK.Text = "OK";
      this.m_bOK.UseVisualStyleBackColor = true;
      this.m_bOK.Click += new System.EventHandler( this.m_bOK_Click );
      this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_bCancel.Location = new System.Drawing.Point( 635, 437 );
      this.m_bCancel.Name = "m_bCancel";
      this.m_bCancel.Size = new System.Drawing.Size( 75, 23 );
      this.m_bCancel.TabIndex = 2;
      this.m_bCancel.Text = "Cancel";
      this.m_bCancel.UseVisualStyleBackColor = true;
      this.m_connectionPropertiesControl.AutoFillServerName = false;
      this.m_connectionPropertiesControl.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_connectionPropertiesControl.Edit_Credential = null;
      this.m_connectionPropertiesControl.Location = new System.Drawing.Point( 8,
          8 );
      this.m_connectionPropertiesControl.Name = "m_connectionPropertiesControl";
      this.m_connectionPropertiesControl.New_Credential = null;
      this.m_connectionPropertiesControl.Size = new System.Drawing.Size( 629, 423 );
      this.m_connectionPropertiesControl.TabIndex = 0;
      this.AcceptButton = this.m_bOK;
      this.AutoScaleDimensions =
          new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode =
          System.Windows.Forms.AutoScaleMode.None;
      this.CancelButton = this.m_bCancel;
      this.ClientSize = new System.Drawing.Size( 720, 470 );
      this.Controls.Add( this.m_bCancel );
      this.Controls.Add( this.m_bOK );
      this.Controls.Add( this.m_connectionPropertiesControl );
      this.FormBorderStyle =      System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DefaultConnectionDialog";
      this.Padding = new System.Windows.Forms.Padding( 8 );
      this.ShowInTaskbar = false;
      this.StartPosition =        System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "DefaultConnectionDialog";
      this.ResumeLayout( false );
    }
    #endregion

    public DefaultConnectionDialog()
    {
      // Each dialog starts from a newly constructed ConnectionParams rather than one passed in by
      // the caller.
      ConnectionParams connParams = new ConnectionParams();
      InternalConstruct( connParams );
    }

    #region Sonstiges (InternalConstruct, Help, LoadResources)
    private void InternalConstruct( ConnectionParams connParams )
    {
      // Must run first, because every later step sets properties or handlers on controls that
      // InitializeComponent creates.
      InitializeComponent();

      this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.templates.ico");

      this.HelpButtonClicked += new CancelEventHandler( this.DefaultConnectionDialog_HelpButtonClicked );
			this.HelpRequested += new HelpEventHandler(this.DefaultConnectionDialog_HelpRequested);

      // The control edits this object, and the OK handler later reads it back through the same
      // property.
      m_connectionPropertiesControl.ConnectionParams = connParams;

      LoadResources();
      
      //MenuHandler einhaengen.
      m_connectionPropertiesControl.New_Credential += new ConnectionControlNew_CredentialDelegate(MenuHandler.OnNew_Credential);
      m_connectionPropertiesControl.Edit_Credential += new ConnectionControlEdit_CredentialDelegate( MenuHandler.OnEdit_Credential );
    }

		private void DefaultConnectionDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Passes nulls, so the null check in the shared handler skips setting Cancel for this
			// path.
			DefaultConnectionDialog_HelpButtonClicked(null, null);
		}

    private void DefaultConnectionDialog_HelpButtonClicked( object sender, CancelEventArgs e )
    {
      HelpFileCaller.OpenHelpTopic( (int)HelpTopics.JALRALIA_DIALOG_DEFAULTCONNECTION );
      
      if (e != null)
      {
        // Cancelling HelpButtonClicked stops the form from switching into its built-in
        // context-help mode after the topic has opened.
        e.Cancel = true;
      }
    }

    private void LoadResources()
    {
      // Replaces the designer's fixed strings with the title from this assembly's resources and
      // the shared OK and Cancel texts.
      Text = Resources.DefaultConnectionDialog_Title_Text;
      m_bOK.Text = ResourcesAccessor.StandardStrings.GetString( StandardStringTypes.ButtonOK );
      m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString( StandardStringTypes.ButtonCancel );
    }
    #endregion Sonstiges (InternalConstruct, Help, LoadResources)

    #region Event-Handling

    private void m_bOK_Click( object sender, EventArgs e )
    {
      // Reads back the parameters as edited in the control; the stamps below are set on that
      // object.
      ConnectionParams connParams = m_connectionPropertiesControl.ConnectionParams;
      connParams.LastUpdate = DateTime.Now;
      connParams.LastUpdateBy = ConfigDb.CurrentUserName;

      // Runs after the time and user stamps and before logging, so the log lists the values as
      // they stand after this call.
      ConnectionParams.SetDefaults( connParams );

      #region Changelog
      StringBuilder logBuilder = new StringBuilder();
      logBuilder.AppendLine();

      logBuilder.AppendLine( "General:" );
      // GetFields with no flags returns public fields only; each one yields a line such as "X =
      // '5'" for a field X holding 5.
      foreach (System.Reflection.FieldInfo fieldInfo in typeof( ConnectionGeneralParams ).GetFields())
      {
        logBuilder.AppendLine( fieldInfo.Name + " = '" + fieldInfo.GetValue( connParams.GeneralParams ).ToString() + "'" );
      }
      logBuilder.AppendLine( "Security:" );
      foreach (System.Reflection.FieldInfo fieldInfo in typeof( ConnectionSecurityParams ).GetFields())
      {
        logBuilder.AppendLine( fieldInfo.Name + " = '" + fieldInfo.GetValue( connParams.SecurityParams ).ToString() + "'" );
      }
      logBuilder.AppendLine( "RDP:" );
      foreach (System.Reflection.FieldInfo fieldInfo in typeof( ConnectionRDPParams ).GetFields())
      {
        logBuilder.AppendLine( fieldInfo.Name + " = '" + fieldInfo.GetValue( connParams.RDPParams ).ToString() + "'" );
      }
      logBuilder.AppendLine( "RDPAdvanced:" );
      foreach (System.Reflection.FieldInfo fieldInfo in typeof( ConnectionRDPAdvancedParams ).GetFields())
      {
        logBuilder.AppendLine( fieldInfo.Name + " = '" + fieldInfo.GetValue( connParams.RDPAdvancedParams ).ToString() + "'" );
      }
      logBuilder.AppendLine( "ICA:" );
      foreach (System.Reflection.FieldInfo fieldInfo in typeof( ConnectionICAParams ).GetFields())
      {
        logBuilder.AppendLine( fieldInfo.Name + " = '" + fieldInfo.GetValue( connParams.ICAParams ).ToString() + "'" );
      }
      logBuilder.AppendLine( "VNC:" );
      foreach (System.Reflection.FieldInfo fieldInfo in typeof( ConnectionVNCParams ).GetFields())
      {
        logBuilder.AppendLine( fieldInfo.Name + " = '" + fieldInfo.GetValue( connParams.VNCParams ).ToString() + "'" );
      }
      logBuilder.AppendLine( "SSH:" );
      foreach (System.Reflection.FieldInfo fieldInfo in typeof( ConnectionSSHParams ).GetFields())
      {
        logBuilder.AppendLine( fieldInfo.Name + " = '" + fieldInfo.GetValue( connParams.SSHParams ).ToString() + "'" );
      }
      logBuilder.AppendLine( "Telnet:" );
      foreach (System.Reflection.FieldInfo fieldInfo in typeof( ConnectionTelnetParams ).GetFields())
      {
        logBuilder.AppendLine( fieldInfo.Name + " = '" + fieldInfo.GetValue( connParams.TelnetParams ).ToString() + "'" );
      }
      // All eight sections go into a single entry under the RemoteDesktop topic with action
      // Change, keyed by the given string.
      ChangeLogAccessor.ChangeLog.InsertChangeLog( TopicTypes.RemoteDesktop, ModuleTypes.jalraLia, ChangeLogActions.Change, "ChangeLogActions_DefaultConnection_Update", logBuilder.ToString() );
      #endregion Changelog

      // The OK button already has DialogResult OK; setting it here as well makes the form close
      // once this handler returns.
      DialogResult = DialogResult.OK;
    }
    #endregion Event-Handling
  }
}
