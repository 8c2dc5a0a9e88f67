/*
 * Lets the user enter or change an external application's settings, and accepts them only after a
 * validator passes them. The parameterless constructor starts from a new ExternalAppParams and
 * never writes to the store. The edit constructor loads the item's params from the store, and
 * SaveData writes them back only if they differ from a clone taken at load. Both constructors go
 * through InternalConstruct, which builds the controls, fills their texts and then their values,
 * in that order. On OK, GetExtAppParams copies the fields into the loaded object, ValidateData
 * wraps it in NewData and runs the ValidateNewData delegate, and only on success does the dialog
 * save and close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using prileno.vCCAPI;
using prileno.vCCAPI.NewDialog;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Helper;
using prileno.jalraLiaCommonLib.Params;

using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;

namespace prileno.jalraLiaControls.Dialogs
{
    /// <summary>
    /// Dialog that creates or edits an external application: the program with its arguments and
    /// working directory, whether the call waits for it to end and whether its window is
    /// integrated into a tab. In create mode the caller reads NewData.
    /// </summary>
    public class ExternalAppsDialog : Form, ICustomNewDialog
    {
        private GroupBox groupBoxApplication;
        private Label labelName;
        private TextBox m_tbName;
        private Label labelFileName;
        private TextBox m_tbFileName;
        private Button buttonBrowse;
        private Label labelArguments;
        private TextBox m_tbArguments;
        private Label labelWorkDir;
        private TextBox m_tbWorkDir;
        private CheckBox checkBoxUseShellExecute;
        private CheckBox checkBoxWaitForExit;
        /// <summary>
        /// InitializeComponent limits the three NumericUpDown fields to 0–3600, with Minimum left
        /// at its default of 0, and LoadData assigns the stored values to them directly.
        /// </summary>
        private NumericUpDown numericMaximumWaitExit;
        private CheckBox checkBoxTryToIntegrate;
        private Label labelWaitIntegrate;
        private NumericUpDown numericMinimumWaitIntegrate;
        private NumericUpDown numericMaximumWaitIntegrate;
        private Button m_bOK;
        private Button m_bCancel;

        /// <summary>
        /// Rebuilt on every OK attempt by ValidateData; in create mode the caller reads the new
        /// application from its NewExtensionObject.
        /// </summary>
        private NewDialogData m_NewData;
        private INodeObjectType m_NodeObjectType;
        private ITreeNodeItem m_CurrentTreeNodeItem;
        private ValidateNewData m_ValidateNewData;
        private ITopicTreeView m_TopicTreeView;

        private ExternalAppParams m_ExtAppParams;
        /// <summary>
        /// Clone of the params as loaded. GetExtAppParams overwrites m_ExtAppParams in place, so
        /// SaveData can only detect changes by comparing against this copy.
        /// </summary>
        private ExternalAppParams m_OldParams;
        /// <summary>
        /// True only when the parameterless constructor ran; SaveData then stores nothing.
        /// </summary>
        private bool m_CreateItem;

        /// <summary>
        /// Creates and lays out the controls; texts are filled later by LoadResources and values by
        /// LoadData, which therefore must run after this.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxApplication = new GroupBox();
            this.labelName = new Label();
            this.m_tbName = new TextBox();
            this.labelFileName = new Label();
            this.m_tbFileName = new TextBox();
            this.buttonBrowse = new Button();
            this.labelArguments = new Label();
            this.m_tbArguments = new TextBox();
            this.labelWorkDir = new Label();
            this.m_tbWorkDir = new TextBox();
            this.checkBoxUseShellExecute = new CheckBox();
            this.checkBoxWaitForExit = new CheckBox();
            this.numericMaximumWaitExit = new NumericUpDown();
            this.checkBoxTryToIntegrate = new CheckBox();
            this.labelWaitIntegrate = new Label();
            this.numericMinimumWaitIntegrate = new NumericUpDown();
            this.numericMaximumWaitIntegrate = new NumericUpDown();
            this.m_bOK = new Button();
            this.m_bCancel = new Button();
            this.groupBoxApplication.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxApplication
            // 
            this.groupBoxApplication.Controls.AddRange(new Control[] {
                this.labelName, this.m_tbName, this.labelFileName, this.m_tbFileName, this.buttonBrowse,
                this.labelArguments, this.m_tbArguments, this.labelWorkDir, this.m_tbWorkDir,
                this.checkBoxUseShellExecute, this.checkBoxWaitForExit, this.numericMaximumWaitExit,
                this.checkBoxTryToIntegrate, this.labelWaitIntegrate, this.numericMinimumWaitIntegrate, this.numericMaximumWaitIntegrate });
            this.groupBoxApplication.Location = new System.Drawing.Point(8, 8);
            this.groupBoxApplication.Name = "groupBoxApplication";
            this.groupBoxApplication.Size = new System.Drawing.Size(449, 232);
            this.groupBoxApplication.TabIndex = 0;
            this.groupBoxApplication.TabStop = false;
            // 
            // name, file, arguments, working directory
            // 
            this.labelName.Location = new System.Drawing.Point(6, 22);
            this.labelName.Size = new System.Drawing.Size(110, 16);
            this.m_tbName.Location = new System.Drawing.Point(120, 19);
            this.m_tbName.MaxLength = 255;
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(318, 20);
            this.m_tbName.TabIndex = 1;
            this.labelFileName.Location = new System.Drawing.Point(6, 48);
            this.labelFileName.Size = new System.Drawing.Size(110, 16);
            this.m_tbFileName.Location = new System.Drawing.Point(120, 45);
            this.m_tbFileName.Name = "m_tbFileName";
            this.m_tbFileName.Size = new System.Drawing.Size(286, 20);
            this.m_tbFileName.TabIndex = 2;
            this.buttonBrowse.Location = new System.Drawing.Point(410, 44);
            this.buttonBrowse.Size = new System.Drawing.Size(28, 22);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            this.labelArguments.Location = new System.Drawing.Point(6, 74);
            this.labelArguments.Size = new System.Drawing.Size(110, 16);
            this.m_tbArguments.Location = new System.Drawing.Point(120, 71);
            this.m_tbArguments.Name = "m_tbArguments";
            this.m_tbArguments.Size = new System.Drawing.Size(318, 20);
            this.m_tbArguments.TabIndex = 4;
            this.labelWorkDir.Location = new System.Drawing.Point(6, 100);
            this.labelWorkDir.Size = new System.Drawing.Size(110, 16);
            this.m_tbWorkDir.Location = new System.Drawing.Point(120, 97);
            this.m_tbWorkDir.Name = "m_tbWorkDir";
            this.m_tbWorkDir.Size = new System.Drawing.Size(318, 20);
            this.m_tbWorkDir.TabIndex = 5;
            // 
            // options
            // 
            this.checkBoxUseShellExecute.Location = new System.Drawing.Point(9, 126);
            this.checkBoxUseShellExecute.Size = new System.Drawing.Size(429, 20);
            this.checkBoxUseShellExecute.TabIndex = 6;
            this.checkBoxWaitForExit.Location = new System.Drawing.Point(9, 152);
            this.checkBoxWaitForExit.Size = new System.Drawing.Size(350, 20);
            this.checkBoxWaitForExit.TabIndex = 7;
            this.numericMaximumWaitExit.Location = new System.Drawing.Point(378, 152);
            this.numericMaximumWaitExit.Maximum = 3600;
            this.numericMaximumWaitExit.Size = new System.Drawing.Size(60, 20);
            this.numericMaximumWaitExit.TabIndex = 8;
            this.checkBoxTryToIntegrate.Location = new System.Drawing.Point(9, 178);
            this.checkBoxTryToIntegrate.Size = new System.Drawing.Size(429, 20);
            this.checkBoxTryToIntegrate.TabIndex = 9;
            this.labelWaitIntegrate.Location = new System.Drawing.Point(26, 205);
            this.labelWaitIntegrate.Size = new System.Drawing.Size(282, 16);
            this.numericMinimumWaitIntegrate.Location = new System.Drawing.Point(312, 203);
            this.numericMinimumWaitIntegrate.Maximum = 3600;
            this.numericMinimumWaitIntegrate.Size = new System.Drawing.Size(60, 20);
            this.numericMinimumWaitIntegrate.TabIndex = 10;
            this.numericMaximumWaitIntegrate.Location = new System.Drawing.Point(378, 203);
            this.numericMaximumWaitIntegrate.Maximum = 3600;
            this.numericMaximumWaitIntegrate.Size = new System.Drawing.Size(60, 20);
            this.numericMaximumWaitIntegrate.TabIndex = 11;
            // 
            // m_bOK
            // 
            this.m_bOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_bOK.Location = new System.Drawing.Point(301, 250);
            this.m_bOK.Name = "m_bOK";
            this.m_bOK.Size = new System.Drawing.Size(75, 23);
            this.m_bOK.TabIndex = 1;
            this.m_bOK.Click += new EventHandler(this.m_bOK_Click);
            // 
            // m_bCancel
            // 
            this.m_bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_bCancel.DialogResult = DialogResult.Cancel;
            this.m_bCancel.Location = new System.Drawing.Point(382, 250);
            this.m_bCancel.Name = "m_bCancel";
            this.m_bCancel.Size = new System.Drawing.Size(75, 23);
            this.m_bCancel.TabIndex = 2;
            // 
            // ExternalAppsDialog
            // 
            this.AcceptButton = this.m_bOK;
            this.CancelButton = this.m_bCancel;
            this.ClientSize = new System.Drawing.Size(465, 281);
            this.Controls.Add(this.groupBoxApplication);
            this.Controls.Add(this.m_bOK);
            this.Controls.Add(this.m_bCancel);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExternalAppsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.groupBoxApplication.ResumeLayout(false);
            this.groupBoxApplication.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Constructor

        public ITopicTreeView TopicTreeView
        {
            get { return this.m_TopicTreeView; }
            set { this.m_TopicTreeView = value; }
        }

        /// <summary>
        /// Create mode: nothing is written to the store, the new application is handed over in
        /// NewData.
        /// </summary>
        public ExternalAppsDialog()
        {
            m_CreateItem = true;
            // A new ExternalAppParams supplies the default field values; its wait settings must
            // lie within 0–3600 or assigning them in LoadData throws.
            InternalConstruct(new ExternalAppParams());
            this.Text = Resources.ExternalAppsDialog_Title_New;
        }

        /// <summary>
        /// Edit mode for the application of currTreeNodeItem.
        /// </summary>
        public ExternalAppsDialog(ITreeNodeItem currTreeNodeItem, List<ITreeNodeItem> idList)
        {
            m_CurrentTreeNodeItem = currTreeNodeItem;

            // The store is opened just for this read, keyed by the tree item's Id; SaveData later
            // writes under the same Id.
            jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
            ExternalAppParams extAppParams = jalraLiaCommonLib.StoreManager.StoreProvider.GetExternalApplication(m_CurrentTreeNodeItem.Id);
            jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();

            InternalConstruct(extAppParams);
            // The loaded name is appended to the resource text as is, with no separator added
            // here.
            this.Text = Resources.ExternalAppsDialog_Title_Properties + extAppParams.DisplayName;

            // Read-only items get the whole group box disabled, so no field can change; OK still
            // runs validation and SaveData, which stores nothing as long as Equals reports the
            // params equal to the clone.
            if (m_CurrentTreeNodeItem.TabPageSecurityType == vCCAPI.TabPage.TabPageSecurityTypes.READONLY)
            { this.groupBoxApplication.Enabled = false; }
        }

        private void InternalConstruct(ExternalAppParams extAppParams)
        {
            // Must run first, because the handler wiring, LoadResources and LoadData below all use
            // the controls it creates.
            InitializeComponent();

            // The title-bar help button and F1 both end in the same help topic.
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ExternalAppsDialog_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.ExternalAppsDialog_HelpRequested);

            LoadResources();
            LoadData(extAppParams);
        }
        #endregion Constructor

        #region LoadResources
        private void LoadResources()
        {
            groupBoxApplication.Text = Resources.ExternalAppsDialog_GroupBox_Application;
            labelName.Text = Resources.ExternalAppsDialog_Label_Name;
            labelFileName.Text = Resources.ExternalAppsDialog_Label_FileName;
            labelArguments.Text = Resources.ExternalAppsDialog_Label_Arguments;
            labelWorkDir.Text = Resources.ExternalAppsDialog_Label_WorkDir;
            checkBoxUseShellExecute.Text = Resources.ExternalAppsDialog_CheckBox_UseShellExecute;
            checkBoxWaitForExit.Text = Resources.ExternalAppsDialog_CheckBox_WaitForExit;
            checkBoxTryToIntegrate.Text = Resources.ExternalAppsDialog_CheckBox_TryToIntegrate;
            labelWaitIntegrate.Text = Resources.ExternalAppsDialog_Label_WaitIntegrate;

            this.m_bOK.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonOK);
            this.m_bCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
        }
        #endregion

        #region LoadData
        private void LoadData(ExternalAppParams extAppParams)
        {
            m_ExtAppParams = extAppParams;
            // Cloned before any field is edited, which gives SaveData its baseline; m_ExtAppParams
            // is the object that later gets edited and handed out.
            m_OldParams = (ExternalAppParams)extAppParams.Clone();

            m_tbName.Text = extAppParams.DisplayName;
            m_tbFileName.Text = extAppParams.FileName;
            m_tbArguments.Text = extAppParams.Arguments;
            m_tbWorkDir.Text = extAppParams.WorkDir;
            checkBoxUseShellExecute.Checked = extAppParams.UseShellExecute;
            checkBoxWaitForExit.Checked = extAppParams.WaitForExit;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its 0–3600
            // range, so stored wait values must stay within it.
            numericMaximumWaitExit.Value = extAppParams.MaximumWaitExit;
            checkBoxTryToIntegrate.Checked = extAppParams.TryToIntegrate;
            numericMinimumWaitIntegrate.Value = extAppParams.MinimumWaitIntegrate;
            numericMaximumWaitIntegrate.Value = extAppParams.MaximumWaitIntegrate;
        }

        /// <summary>
        /// The dialog's fields written into the loaded application.
        /// </summary>
        private ExternalAppParams GetExtAppParams()
        {
            // Writes into the object LoadData kept rather than into a copy, so a failed validation
            // still leaves the edited values in it; m_OldParams is not touched.
            m_ExtAppParams.DisplayName = m_tbName.Text;
            m_ExtAppParams.FileName = m_tbFileName.Text;
            m_ExtAppParams.Arguments = m_tbArguments.Text;
            m_ExtAppParams.WorkDir = m_tbWorkDir.Text;
            m_ExtAppParams.UseShellExecute = checkBoxUseShellExecute.Checked;
            m_ExtAppParams.WaitForExit = checkBoxWaitForExit.Checked;
            m_ExtAppParams.MaximumWaitExit = (int)numericMaximumWaitExit.Value;
            m_ExtAppParams.TryToIntegrate = checkBoxTryToIntegrate.Checked;
            m_ExtAppParams.MinimumWaitIntegrate = (int)numericMinimumWaitIntegrate.Value;
            m_ExtAppParams.MaximumWaitIntegrate = (int)numericMaximumWaitIntegrate.Value;
            return m_ExtAppParams;
        }
        #endregion

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The picker starts at the current path, and the text box changes only if the user
            // confirms a file.
            openFileDialog.FileName = m_tbFileName.Text;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                m_tbFileName.Text = openFileDialog.FileName;
            }
        }

        #region Help Clicked
        private void ExternalAppsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 forwards with null arguments, which is why the handler below checks e for null.
            this.ExternalAppsDialog_HelpButtonClicked(null, null);
        }

        private void ExternalAppsDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic(8908);
            // Cancelling the title-bar help event stops Windows Forms from switching to its
            // question-mark cursor mode after the topic opens.
            if (e != null)
            { e.Cancel = true; }
        }
        #endregion

        #region ICustomNewDialog
        public DialogResult StartDialog()
        {
            // Shown without an owner, unlike the browse dialog, which is owned by this form.
            return this.ShowDialog();
        }

        public NewDialogData NewData
        {
            get { return m_NewData; }
            set { m_NewData = value; }
        }

        public INodeObjectType NodeObjectType
        {
            get { return this.m_NodeObjectType; }
            set { this.m_NodeObjectType = value; }
        }

        public ITreeNodeItem CurrentTreeNodeItem
        {
            get { return this.m_CurrentTreeNodeItem; }
            set { this.m_CurrentTreeNodeItem = value; }
        }

        public ValidateNewData ValidateNewData
        {
            get { return m_ValidateNewData; }
            set { m_ValidateNewData = value; }
        }
        #endregion ICustomNewDialog

        #region m_bOK_Click
        /// <summary>
        /// Enter also triggers this, since m_bOK is the AcceptButton. m_bOK has no DialogResult of
        /// its own, so a failed validation leaves the dialog open; only the assignment below closes
        /// it with OK.
        /// </summary>
        private void m_bOK_Click(object sender, EventArgs e)
        {
            if (!ValidateData(GetExtAppParams()))
            {
                return;
            }

            SaveData(m_ExtAppParams);
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region ValidateData
        private bool ValidateData(ExternalAppParams extAppParams)
        {
            // A new NewDialogData on each attempt, carrying the display name as its text and the
            // params object itself as the extension object.
            this.m_NewData = new NewDialogData();
            m_NewData.NewText = extAppParams.DisplayName;
            m_NewData.NewExtensionObject = extAppParams;
            // Falls back to the external-applications object type when no NodeObjectType was
            // assigned.
            m_NewData.ObjectType = this.m_NodeObjectType != null ? m_NodeObjectType.ObjectType : ObjectTypes.jalraLia_ExternalApplications;

            // The item being edited is published through the static MenuHandler.ValidationItem
            // before Validate runs; in create mode this is whatever CurrentTreeNodeItem holds,
            // possibly null.
            MenuHandler.ValidationItem = this.m_CurrentTreeNodeItem;

            // The ValidateNewData delegate must be assigned before OK is clicked; any result other
            // than ValidateResults.OK keeps the dialog open.
            return this.ValidateNewData.Validate(m_NewData) == ValidateResults.OK;
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Does nothing in create mode or when nothing changed; otherwise the application is stored
        /// and the tree node shows its new name.
        /// </summary>
        private void SaveData(ExternalAppParams extAppParams)
        {
            // In create mode the caller takes the new application from NewData, so nothing is
            // written here.
            if (m_CreateItem || m_OldParams.Equals(extAppParams))
            { return; }

            // The audit fields are set after the comparison above, so they never count as a change
            // themselves.
            extAppParams.LastUpdate = DateTime.Now;
            extAppParams.LastUpdateBy = vCCCommonLib.Database.ConfigDb.CurrentUserName;

            jalraLiaCommonLib.StoreManager.StoreProvider.OpenConnection();
            // Written under the Id it was read from. Afterwards the item must be a concrete
            // TreeNodeItem, because both its Text and its TreeNode's text are set to the new name;
            // any other implementation makes the casts throw InvalidCastException.
            jalraLiaCommonLib.StoreManager.StoreProvider.SetExternalApplication(this.m_CurrentTreeNodeItem.Id, extAppParams);
            jalraLiaCommonLib.StoreManager.StoreProvider.CloseConnection();

            ((TreeNodeItem)this.m_CurrentTreeNodeItem).Text = extAppParams.DisplayName;
            ((TreeNodeItem)this.m_CurrentTreeNodeItem).TreeNode.Text = extAppParams.DisplayName;
        }
        #endregion
    }
}
