/*
 * Edits a folder's name and description in two text boxes inside a top-docked group box, alongside
 * a hidden sort check box. The AppFolderParams property carries the data. Its setter keeps the
 * given object and copies Name, Description and Sorted into the controls. Its getter writes the
 * controls' current values back into that same object before returning it, so callers share one
 * instance. ReadOnly, MultiSelect and RootFolder are write-only and only disable parts of the
 * form.
 */
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;
using Params = prileno.jalraLiaCommonLib.Params;
using Properties = prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Controls
{
    public class AppFolderPropertiesControl : UserControl
    {
        #region Controls
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxFolder;
        private TextBox m_tbDescription;
        private TextBox m_tbName;
        private Label labelName;
        private Label labelDescription;
        private CheckBox checkBoxSort;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxFolder = new System.Windows.Forms.GroupBox();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.checkBoxSort = new System.Windows.Forms.CheckBox();
            this.groupBoxFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFolder
            // 
            this.groupBoxFolder.Controls.Add(this.checkBoxSort);
            this.groupBoxFolder.Controls.Add(this.m_tbDescription);
            this.groupBoxFolder.Controls.Add(this.m_tbName);
            this.groupBoxFolder.Controls.Add(this.labelName);
            this.groupBoxFolder.Controls.Add(this.labelDescription);
            this.groupBoxFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFolder.Location = new System.Drawing.Point(8, 8);
            this.groupBoxFolder.Name = "groupBoxFolder";
            this.groupBoxFolder.Size = new System.Drawing.Size(449, 104);
            this.groupBoxFolder.TabIndex = 8;
            this.groupBoxFolder.TabStop = false;
            this.groupBoxFolder.Text = "Folder";
            // 
            // m_tbDescription
            // 
            this.m_tbDescription.Location = new System.Drawing.Point(105, 45);
            this.m_tbDescription.MaxLength = 255;
            this.m_tbDescription.Multiline = true;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.Size = new System.Drawing.Size(333, 47);
            this.m_tbDescription.TabIndex = 3;
            // 
            // m_tbName
            // 
            this.m_tbName.Location = new System.Drawing.Point(105, 19);
            this.m_tbName.MaxLength = 255;
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(333, 20);
            this.m_tbName.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(6, 22);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(93, 16);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(6, 48);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(92, 16);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = "Description:";            
            // 
            // checkBoxSort
            // 
            this.checkBoxSort.AutoSize = true;
            this.checkBoxSort.Location = new System.Drawing.Point(9, 75);
            this.checkBoxSort.Name = "checkBoxSort";
            this.checkBoxSort.Size = new System.Drawing.Size(45, 17);
            this.checkBoxSort.TabIndex = 5;           
            this.checkBoxSort.Text = "Sort";
            this.checkBoxSort.UseVisualStyleBackColor = true;
            this.checkBoxSort.Visible = false;
            // 
            // AppFolderPropertiesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxFolder);
            this.Name = "AppFolderPropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(8);           
            this.Size = new System.Drawing.Size(465, 120);
            this.groupBoxFolder.ResumeLayout(false);
            this.groupBoxFolder.PerformLayout();
            this.ResumeLayout(false);
        }

        public AppFolderPropertiesControl()
        {
            // InitializeComponent must run first because LoadResources writes into the controls it
            // creates.
            InitializeComponent();                      
            LoadResources();

            // A default object lets the getter work before any value has been assigned.
            m_AppFolderParams = new Params.AppFolderParams();
        }

        public bool ReadOnly
        {
            set { Enabled = !value; }
        }

        private bool m_MultiSelect;
        public bool MultiSelect
        {
            set
            {
                m_MultiSelect = value;
                // Only true has an effect, and false leaves earlier disabling in place. After
                // true, a read of AppFolderParams returns an empty Name unless the setter runs
                // later and refills the box.
                if (m_MultiSelect)
                {
                    m_tbName.Enabled = false;
                    m_tbName.Text = string.Empty;
                    labelName.Enabled = false;
                }
            }
        }

        public bool RootFolder
        {
            set
            {
                if (value)
                {
                    m_tbName.Enabled = false;
                }
            }
        }

		private void LoadResources()
		{
            // Replaces the designer's fixed captions with resource strings; the check box caption
            // stays "Sort".
            groupBoxFolder.Text = Properties.Resources.FolderProperties_GroupBoxFolder_Text;            
            labelName.Text = Properties.Resources.FolderProperties_LabelName_Text;
            labelDescription.Text = Properties.Resources.FolderProperties_LabelDescription_Text;
		}                

        private AppFolderParams m_AppFolderParams;
        public Params.AppFolderParams AppFolderParams
        {
            get
            {
                this.m_AppFolderParams.Name = m_tbName.Text;
                this.m_AppFolderParams.Description = m_tbDescription.Text;
                this.m_AppFolderParams.Sorted = this.checkBoxSort.Checked;
                return m_AppFolderParams;
            }
            set
            {
                m_AppFolderParams = value;
                m_tbName.Text = m_AppFolderParams.Name;
                m_tbDescription.Text = m_AppFolderParams.Description;
                // Sorted round-trips through the check box even though it is hidden, so the getter
                // returns it unchanged.
                this.checkBoxSort.Checked = value.Sorted;
            }
        }
    }
}
