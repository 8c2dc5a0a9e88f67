/*
 * Shows a dialog for adding or editing one custom module by its DLL file name. A caller may set
 * CustomModuleSettings before showing it: null means add, a value means edit with the name locked.
 * In add mode the browse button loads the chosen assembly by reflection, checks that it sits in
 * the current directory and has a type implementing IModule, and records in RestartApp whether
 * install or dynamic-data interfaces were found. OK is enabled only while the text box names an
 * existing file, and clicking it stores the name in a new CustomModuleSettings that the caller
 * reads back.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using prileno.vCCAPI.Modules;
using prileno.vCCAPI;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Helper;
using prileno.CommonLib.Helper;

namespace prileno.vCCDesktopFrontend.Dialogs
{
  public partial class DialogAddCustomModule : Form
  {
    #region Attributes
    /// <summary>
    /// Holds the entry being edited (null when adding) and, after OK, the new entry built from the
    /// text box.
    /// </summary>
    prileno.CommonLib.Helper.ListOfValues m_CustomModuleSettings;
    /// <summary>
    /// Set by the browse handler when the picked module implements IModuleInstall or
    /// IModuleDynamicDataItems; reset to false at the start of every browse.
    /// </summary>
    bool m_RestartApp;
    #endregion

    #region Properities
    public bool RestartApp { get { return this.m_RestartApp; } set { m_RestartApp = value; } }
    #endregion 

    #region Constructor
    public DialogAddCustomModule()
    {
      InitializeComponent();

      this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, "prileno.vCCResources.Icons.components.ico");
      this.HelpButtonClicked += new CancelEventHandler(DialogAddCustomModule_HelpButtonClicked);
      this.HelpRequested += new HelpEventHandler(DialogAddCustomModule_HelpRequested);

      #region Set Resource Strings
      //  common
      buttonBrowseDll.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBrowseWithDots);
      buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
      buttonOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);

      //  specific
      this.labelDllName.Text = vCCCommonLib.Configuration.GetResources.Res("DialogAddCustomModule.Label.DllName.Text");
      #endregion
    }

    private void DialogAddCustomModule_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // F1 and the title-bar help button both open the same help topic; the null arguments are
      // unused by the called handler.
      DialogAddCustomModule_HelpButtonClicked(null, null);
    }
    private void DialogAddCustomModule_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      vCCCommonLib.Helper.HelpFileCaller.OpenHelpTopic(1005);
    }
    #endregion

    #region Load Module
    public prileno.CommonLib.Helper.ListOfValues CustomModuleSettings
    {
      get { return m_CustomModuleSettings; }
      set
      {
        m_CustomModuleSettings = value;
        // A null value puts the dialog in add mode; otherwise browsing and typing are disabled so
        // the existing DLL name cannot be changed.
        if (m_CustomModuleSettings == null)
        {
          this.Text = vCCCommonLib.Configuration.GetResources.Res("DialogAddCustomModule.Title.Add.Text");
        }
        else
        {
          this.Text = vCCCommonLib.Configuration.GetResources.Res("DialogAddCustomModule.Title.Edit.Text");
          this.buttonBrowseDll.Enabled = false;
          this.textBoxDllName.Enabled = false;
          this.textBoxDllName.Text = value.Text;
        }
        // Called directly so the OK button's enabled state matches the current text in both modes,
        // including add mode where the text is not changed here.
        textBoxDllName_TextChanged(null, null);
      }
    }
    #endregion

    #region control events

    private void buttonBrowseDll_Click(object sender, EventArgs e)
    {
      string fileName = "";
      this.m_RestartApp = false;
      OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
      fd.Filter = "Dll-Files (*.dll) | *.dll";
      fd.RestoreDirectory = true;
      fd.InitialDirectory = Application.StartupPath;
      fd.Multiselect = false;
      DialogResult dr = fd.ShowDialog(this);

      if (dr == DialogResult.OK)
      {
        if (fd.CheckFileExists == false)
          return;
        fileName = fd.FileName;

        // Cuts the path after each backslash until none remain, leaving the bare file name, e.g.
        // "C:\app\Foo.dll" becomes "app\Foo.dll", then "Foo.dll".
        for (; fileName.IndexOf("\\") >= 0; fileName = fileName.Substring(fileName.IndexOf("\\") + 1, fileName.Length - fileName.IndexOf("\\") - 1))
        {
        }
        FileInfo downloadFile = new FileInfo(fd.FileName);

        // Only DLLs in the current directory are accepted, because the bare file name is later
        // loaded and checked relative to that directory.
        if (downloadFile.DirectoryName != System.IO.Directory.GetCurrentDirectory())
        {
          MessageBox.Show(this, vCCCommonLib.Configuration.GetResources.ResError("DialogCustomModules.Message.WrongDirectory.Text"), ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }

        bool validModule = false;
        
        try
        {
          // Loads by the bare file name, so this resolves against the current directory checked
          // above.
          Assembly a = Assembly.LoadFrom(fileName);
          // An assembly whose public key matches this program's own assembly is rejected with the
          // same warning used for a non-module DLL.
          if (
            CollectionFunctions.CompareByteArrays
            (
              a.GetName().GetPublicKey(), 
              System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey()
            )
          )
          {
            MessageBox.Show(this, vCCCommonLib.Configuration.GetResources.ResError("DialogCustomModules.Message.NovCCDll.Text"), ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;            
          }
          
          Type[] ClassTypes = a.GetTypes();
          foreach (Type ClassType in ClassTypes)
          {
            // Interfaces are matched by full type name; only the first type implementing IModule
            // is inspected, since both branches break out of the loop.
            if (ClassType.GetInterface(typeof(IModule).ToString(), false) != null)
            {
              validModule = true;
              if (ClassType.GetInterface(typeof(IModuleInstall).ToString(), false) != null)
                this.m_RestartApp = true;
              if (ClassType.GetInterface(typeof(IModuleDynamicDataItems).ToString(), false) != null)
              {
                this.m_RestartApp = true;
                break;
              }
              break;
            }
          }    
        }
        catch (Exception ex)
        {
          // Load or type-enumeration failures are logged and end the handler without changing the
          // text box.
          prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.ExceptionError, ex, prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.vCC, this.Text, vCCCommonLib.Configuration.GetResources.ResError("DialogCustomModules.Message.ErrorLoadingDll.Text"), true);
          return;
        }

        if (!validModule)
        {
          MessageBox.Show(this, vCCCommonLib.Configuration.GetResources.ResError("DialogCustomModules.Message.NovCCDll.Text"), ResourcesAccessor.StandardStrings.GetString(prileno.vCCAPI.Resources.StandardStringTypes.MessageBoxInformationTitle), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }
        
        // Storing the bare name fires TextChanged, which checks the file against the current
        // directory.
        this.textBoxDllName.Text = fileName;
      }
    }

    private void textBoxDllName_TextChanged(object sender, EventArgs e)
    {
      try
      {
        // A relative name is resolved against the current directory; any exception from the check
        // leaves OK disabled.
        if (File.Exists(this.textBoxDllName.Text))
          this.buttonOK.Enabled = true;
        else
          this.buttonOK.Enabled = false;
      }
      catch (Exception)
      {
        this.buttonOK.Enabled = false;
      }
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      // A new entry gets id -1; an edited entry keeps its existing Id so the caller can match it.
      int id = -1;
      if (m_CustomModuleSettings != null)
        id = m_CustomModuleSettings.Id;

      prileno.CommonLib.Helper.ListOfValues lov = new prileno.CommonLib.Helper.ListOfValues(id, this.textBoxDllName.Text);
      this.m_CustomModuleSettings = lov;

      this.m_CustomModuleSettings.ExtensionObject = string.Empty;

      // The button's DialogResult is OK, so the caller sees OK after Close and can read
      // CustomModuleSettings and RestartApp.
      this.Close();
    }
    #endregion
  }
}
