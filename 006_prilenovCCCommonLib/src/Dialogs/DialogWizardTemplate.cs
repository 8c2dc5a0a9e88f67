/*
 * Hosts a list of user controls as pages of a modal wizard dialog with Back, Next/Finish and
 * Cancel buttons. Callers add pages with AddDetailUserControl, may hide page indexes with
 * SetPageVisibleState and pick a start index, then call ShowWizard, which shows the active page,
 * sets the buttons and opens the dialog. Back and Next move the shared active index past hidden
 * indexes, and SetButtons then derives Back's enabled state and Next's caption from that index and
 * the hidden-page table. Pages take part through optional interfaces: they can validate on Next,
 * receive activation callbacks, reach this dialog, and refuse a close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Helper;
using prileno.vCCAPI.Resources;

namespace prileno.vCCCommonLib.Dialogs
{
    public class DialogWizardTemplate :
        Form,
        IDialogWizardTemplate
    {
        public Button buttonNext;
        public Button buttonBack;
        private Panel panel1;
        private Panel panelDetails;
        private Panel panelDetailHeader;
        private Panel panelImageWelcome;
        private PictureBox pictureBox1;
        private PictureBox pictureBoxSmallWelcome;
        private Label labelHeaderDescription;
        private Label labelHeaderTitle;
        private PictureBox pictureBoxHeader;
        public Button buttonCancel;
        /// <summary>
        /// Keys are page indexes boxed as int, and the value is only a marker, so the navigation
        /// code tests for a null lookup, which is what Hashtable returns for an absent key.
        /// </summary>
        private Hashtable m_HiddenPages = new Hashtable();
        private Panel panelDetailSmall;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Pages in the order they were added; a page's position in this list is the index used by
        /// m_ActiveControl and m_HiddenPages. The list is created on the first AddDetailUserControl
        /// call.
        /// </summary>
        private List<Control> m_DetailControls;
        /// <summary>
        /// Index into m_DetailControls of the page currently shown.
        /// </summary>
        private int m_ActiveControl;
        private int m_HelpTopicId;
        /// <summary>
        /// When true, closing without an OK result asks the user for confirmation first.
        /// </summary>
        private bool m_AskWhenCancel = false;
        internal Panel panel2;
        internal Panel panTrennlinieOben;

        /// <summary>
        /// The one image is used both by the header of normal pages and by the small picture on
        /// welcome pages.
        /// </summary>
        public Image Image
        {
            set
            {
                pictureBoxHeader.Image = value;
                pictureBoxSmallWelcome.Image = value;
            }
        }

        /// <summary>
        /// Replaces the active index directly, so it must be set before ShowWizard and must name an
        /// existing page, because ShowWizard indexes the page list with it.
        /// </summary>
        public int StartControlIndex
        {
            set { m_ActiveControl = value; }
        }

        public bool AskWhenCancelPressed
        {
            set { m_AskWhenCancel = value; }
        }

        public string Title
        {
            set { Text = value; }
        }

        public string HeaderTitleText
        {
            set { labelHeaderTitle.Text = value; }
        }

        public string HeaderDescriptionText
        {
            set { labelHeaderDescription.Text = value; }
        }

        public int HelpTopicId
        {
            set { m_HelpTopicId = value; }
        }

        private bool m_modernStyle;

        /// <summary>
        /// True gives the two separator panels a flat 2-pixel light line and the header picture no
        /// border; false restores the 4-pixel 3D separators and the single-line border set by the
        /// designer.
        /// </summary>
        public bool ModernStyle
        {
            get { return m_modernStyle; }

            set
            {
                m_modernStyle = value;

                if (value)
                {
                    panTrennlinieOben.BorderStyle = BorderStyle.None;
                    panTrennlinieOben.Height = 2;
                    panTrennlinieOben.BackColor = SystemColors.ControlLight;

                    panel2.BorderStyle = BorderStyle.None;
                    panel2.Height = 2;
                    panel2.BackColor = SystemColors.ControlLight;

                    pictureBoxHeader.BorderStyle = BorderStyle.None;
                }
                else
                {
                    panTrennlinieOben.BorderStyle = BorderStyle.Fixed3D;
                    panTrennlinieOben.Height = 4;
                    panTrennlinieOben.BackColor = SystemColors.Window;

                    panel2.BorderStyle = BorderStyle.Fixed3D;
                    panel2.Height = 4;
                    panel2.BackColor = SystemColors.Window;

                    pictureBoxHeader.BorderStyle = BorderStyle.FixedSingle;
                }
            }
        }


        /// <summary>
        /// The handlers are attached after InitializeComponent so that every control they touch
        /// already exists.
        /// </summary>
        public DialogWizardTemplate()
        {
            InitializeComponent();

            HelpButtonClicked += DialogWizardTemplate_HelpButtonClicked;
            HelpRequested += DialogWizardTemplate_HelpRequested;
            FormClosing += DialogWizardTemplate_FormClosing;
        }

        /// <summary>
        /// F1 goes through the same handler with null arguments, so only the help topic opens and
        /// there is no Cancel to set.
        /// </summary>
        private void DialogWizardTemplate_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DialogWizardTemplate_HelpButtonClicked(null, null);
        }

        /// <summary>
        /// Setting Cancel on the title-bar help button keeps the form out of Windows Forms' own
        /// context-help mode.
        /// </summary>
        private void DialogWizardTemplate_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            HelpFileCaller.OpenHelpTopic(m_HelpTopicId);
            if (e != null)
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// The registered pages are disposed one by one and the hidden-page table is dropped before
        /// the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_HiddenPages != null)
                {
                    m_HiddenPages.Clear();
                    m_HiddenPages = null;
                }
                if (m_DetailControls != null)
                {
                    foreach (Control control in m_DetailControls)
                    {
                        control.Dispose();
                    }
                }
                m_DetailControls = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Form designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogWizardTemplate));
            panel1 = new System.Windows.Forms.Panel();
            buttonBack = new System.Windows.Forms.Button();
            buttonNext = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            panelDetails = new System.Windows.Forms.Panel();
            panelDetailSmall = new System.Windows.Forms.Panel();
            panelImageWelcome = new System.Windows.Forms.Panel();
            pictureBoxSmallWelcome = new System.Windows.Forms.PictureBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panelDetailHeader = new System.Windows.Forms.Panel();
            labelHeaderDescription = new System.Windows.Forms.Label();
            labelHeaderTitle = new System.Windows.Forms.Label();
            pictureBoxHeader = new System.Windows.Forms.PictureBox();
            panel2 = new System.Windows.Forms.Panel();
            panTrennlinieOben = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            panelDetails.SuspendLayout();
            panelImageWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxSmallWelcome).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panelDetailHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxHeader).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(buttonBack);
            panel1.Controls.Add(buttonNext);
            panel1.Controls.Add(buttonCancel);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 333);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(8);
            panel1.Size = new System.Drawing.Size(528, 40);
            panel1.TabIndex = 1;
            // 
            // buttonBack
            // 
            buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            buttonBack.Location = new System.Drawing.Point(278, 9);
            buttonBack.Name = "buttonBack";
            buttonBack.Size = new System.Drawing.Size(75, 23);
            buttonBack.TabIndex = 0;
            buttonBack.Text = "<  Back";
            buttonBack.Click += buttonBack_Click;
            // 
            // buttonNext
            // 
            buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            buttonNext.Location = new System.Drawing.Point(352, 9);
            buttonNext.Name = "buttonNext";
            buttonNext.Size = new System.Drawing.Size(75, 23);
            buttonNext.TabIndex = 1;
            buttonNext.Text = "Next  >";
            buttonNext.Click += buttonNext_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(444, 9);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += buttonCancel_Click;
            // 
            // panelDetails
            // 
            panelDetails.Controls.Add(panelDetailSmall);
            panelDetails.Controls.Add(panelImageWelcome);
            panelDetails.Controls.Add(panel2);
            panelDetails.Controls.Add(panelDetailHeader);
            panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            panelDetails.Location = new System.Drawing.Point(0, 0);
            panelDetails.Name = "panelDetails";
            panelDetails.Size = new System.Drawing.Size(528, 333);
            panelDetails.TabIndex = 1;
            // 
            // panelDetailSmall
            // 
            panelDetailSmall.Dock = System.Windows.Forms.DockStyle.Fill;
            panelDetailSmall.Location = new System.Drawing.Point(152, 64);
            panelDetailSmall.Name = "panelDetailSmall";
            panelDetailSmall.Size = new System.Drawing.Size(376, 265);
            panelDetailSmall.TabIndex = 0;
            // 
            // panelImageWelcome
            // 
            panelImageWelcome.Controls.Add(pictureBoxSmallWelcome);
            panelImageWelcome.Controls.Add(pictureBox1);
            panelImageWelcome.Dock = System.Windows.Forms.DockStyle.Left;
            panelImageWelcome.Location = new System.Drawing.Point(0, 64);
            panelImageWelcome.Name = "panelImageWelcome";
            panelImageWelcome.Size = new System.Drawing.Size(152, 265);
            panelImageWelcome.TabIndex = 2;
            // 
            // pictureBoxSmallWelcome
            // 
            pictureBoxSmallWelcome.BackColor = System.Drawing.Color.WhiteSmoke;
            pictureBoxSmallWelcome.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pictureBoxSmallWelcome.Location = new System.Drawing.Point(96, 8);
            pictureBoxSmallWelcome.Name = "pictureBoxSmallWelcome";
            pictureBoxSmallWelcome.Size = new System.Drawing.Size(48, 48);
            pictureBoxSmallWelcome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBoxSmallWelcome.TabIndex = 4;
            pictureBoxSmallWelcome.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImage = (System.Drawing.Image)resources.GetObject("pictureBox1.BackgroundImage");
            pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(152, 265);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // panelDetailHeader
            // 
            panelDetailHeader.BackColor = System.Drawing.SystemColors.Window;
            panelDetailHeader.Controls.Add(panTrennlinieOben);
            panelDetailHeader.Controls.Add(labelHeaderDescription);
            panelDetailHeader.Controls.Add(labelHeaderTitle);
            panelDetailHeader.Controls.Add(pictureBoxHeader);
            panelDetailHeader.Dock = System.Windows.Forms.DockStyle.Top;
            panelDetailHeader.Location = new System.Drawing.Point(0, 0);
            panelDetailHeader.Name = "panelDetailHeader";
            panelDetailHeader.Size = new System.Drawing.Size(528, 64);
            panelDetailHeader.TabIndex = 0;
            // 
            // labelHeaderDescription
            // 
            labelHeaderDescription.Location = new System.Drawing.Point(32, 26);
            labelHeaderDescription.Name = "labelHeaderDescription";
            labelHeaderDescription.Size = new System.Drawing.Size(432, 32);
            labelHeaderDescription.TabIndex = 2;
            labelHeaderDescription.Text = "Header-Description";
            // 
            // labelHeaderTitle
            // 
            labelHeaderTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelHeaderTitle.Location = new System.Drawing.Point(16, 8);
            labelHeaderTitle.Name = "labelHeaderTitle";
            labelHeaderTitle.Size = new System.Drawing.Size(440, 23);
            labelHeaderTitle.TabIndex = 1;
            labelHeaderTitle.Text = "Main Header";
            // 
            // pictureBoxHeader
            // 
            pictureBoxHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            pictureBoxHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBoxHeader.Location = new System.Drawing.Point(472, 8);
            pictureBoxHeader.Name = "pictureBoxHeader";
            pictureBoxHeader.Size = new System.Drawing.Size(48, 48);
            pictureBoxHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBoxHeader.TabIndex = 0;
            pictureBoxHeader.TabStop = false;
            // 
            // panel2
            // 
            panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 329);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(528, 4);
            panel2.TabIndex = 2;
            // 
            // panTrennlinieOben
            // 
            panTrennlinieOben.BackColor = System.Drawing.SystemColors.Window;
            panTrennlinieOben.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panTrennlinieOben.Dock = System.Windows.Forms.DockStyle.Bottom;
            panTrennlinieOben.Location = new System.Drawing.Point(0, 60);
            panTrennlinieOben.Name = "panTrennlinieOben";
            panTrennlinieOben.Size = new System.Drawing.Size(528, 4);
            panTrennlinieOben.TabIndex = 0;
            // 
            // DialogWizardTemplate
            // 
            this.AcceptButton = this.buttonNext;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(528, 373);
            this.Controls.Add(panelDetails);
            this.Controls.Add(panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogWizardTemplate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import / Export Wizard";
            this.Load += new System.EventHandler(this.DialogWizardTemplate_Load);
            panel1.ResumeLayout(false);
            panelDetails.ResumeLayout(false);
            panelImageWelcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBoxSmallWelcome).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panelDetailHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBoxHeader).EndInit();
            ResumeLayout(false);

        }
        #endregion

        #region IDialogWizardTemplate Members

        /// <summary>
        /// The null checks make repeated calls harmless: hiding an already hidden page does
        /// nothing, where Hashtable.Add would throw on the duplicate key.
        /// </summary>
        public void SetPageVisibleState(int page, bool visible)
        {
            if (visible && m_HiddenPages[page] != null)
                m_HiddenPages.Remove(page);
            if (!visible && m_HiddenPages[page] == null)
                m_HiddenPages.Add(page, "Hidden");
        }

        /// <summary>
        /// The first page and the buttons are prepared before ShowDialog blocks. OK is the result
        /// only when Next or Finish closes the wizard.
        /// </summary>
        public DialogResult ShowWizard()
        {
            ShowDetailControl();
            SetButtons();
            return this.ShowDialog();
        }

        /// <summary>
        /// A page that does not implement IWizardUserControl is logged with an error box, and the
        /// method returns without changing the layout.
        /// </summary>
        private void ShowDetailControl()
        {
            Control dealComponent = m_DetailControls[m_ActiveControl];

            if (!(dealComponent is IWizardUserControl))
            {
                prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(
                    prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Error,
                    prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.vCC,
                    "No valid user control",
                    "The user Control has not implemented the necessary interfaces - please check the control",
                    true /*ErrorBox */);
                return;
            }

            // Welcome pages show the side image panel in place of the header panel; every other
            // page shows the header.
            if (((IWizardUserControl)dealComponent).WelcomePage)
            {
                panelDetailHeader.Visible = false;
                panelImageWelcome.Visible = true;
            }
            else
            {
                panelDetailHeader.Visible = true;
                panelImageWelcome.Visible = false;
            }

            ((UserControl)dealComponent).Dock = DockStyle.Fill;

            // This callback runs before the page is made visible and focused.
            if (dealComponent is IWizardUserControlActivated)
            {
                ((IWizardUserControlActivated)dealComponent).UserControlActivated();
            }

            // Pages added through AddDetailUserControl are children of panelDetailSmall, so this
            // is where the hidden page becomes visible.
            if (panelDetailSmall.Controls.Contains((UserControl)dealComponent))
            {
                int ctrIndex = panelDetailSmall.Controls.GetChildIndex((UserControl)dealComponent, false);
                panelDetailSmall.Controls[ctrIndex].Visible = true;
            }

            // Focus and select
            ((UserControl)dealComponent).Focus();
            ((UserControl)dealComponent).Select();

            // Change Header Title and Headerdescription
            labelHeaderTitle.Text = ((IWizardUserControl)dealComponent).HeaderTitle;
            // The header texts are read from the page every time, so they replace anything set
            // through HeaderTitleText or HeaderDescriptionText.
            labelHeaderDescription.Text = ((IWizardUserControl)dealComponent).HeaderDescription;

            // This callback runs last, after the page is visible, focused and its header texts are
            // set.
            if (dealComponent is IWizardUserControlActivateFinished)
            {
                ((IWizardUserControlActivateFinished)dealComponent).UserControlActivateFinished();
            }
        }

        /// <summary>
        /// New pages start hidden with AutoScroll on and are appended to the end of the list, which
        /// fixes their page index.
        /// </summary>
        public void AddDetailUserControl(UserControl control, int index)
        {
            if (m_DetailControls == null)
            {
                m_DetailControls = new List<Control>();
            }
            if (control is IWizardUserControlAccessParent)
            {
                ((IWizardUserControlAccessParent) control).WizardTemplate = this;
            }
            control.Visible = false;
            control.AutoScroll = true;
            m_DetailControls.Add(control);

            panelDetailSmall.Controls.Add(control);
        }

        /// <summary>
        /// Example with 4 pages, page 2 hidden and active 1: index 0 is not hidden, so Back is
        /// enabled, and the scan finds page 3 visible, so the caption stays Next. With active 3 the
        /// scan has nothing left, so the caption becomes Finish.
        /// </summary>
        public void SetButtons()
        {
            bool backallowed = false;
            if (m_ActiveControl != 0)
            {
                for (int i = m_ActiveControl - 1; i >= 0; i--)
                {
                    if (!m_HiddenPages.ContainsKey(i))
                    {
                        backallowed = true;
                        break;
                    }
                }
            }
            buttonBack.Enabled = backallowed;

            bool LastControlReached = false;
            // With no hidden pages this alone decides: the last page is index Count - 1.
            if (m_ActiveControl == m_DetailControls.Count - 1 - m_HiddenPages.Count)
            {
                LastControlReached = true;
            }
            // When any page is hidden, this forward scan replaces the result above: Finish only if
            // no later index is visible.
            if (m_HiddenPages != null && m_HiddenPages.Count > 0)
            {
                int pageCount = m_DetailControls.Count;
                LastControlReached = true;
                for (int j = m_ActiveControl + 1; j < pageCount; j++)
                {
                    if (!m_HiddenPages.ContainsKey(j))
                    {
                        LastControlReached = false;
                        break;
                    }
                }
            }
            if (LastControlReached)
            {
                buttonNext.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonFinish);
            }
            else
            {
                buttonNext.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonNext);
            }
        }

        /// <summary>
        /// The current page is hidden before the index moves down to the nearest index not in the
        /// hidden table. Back is only enabled when such an index exists.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            m_DetailControls[m_ActiveControl].Visible = false;
            do
            {
                m_ActiveControl--;
            } while (m_HiddenPages[m_ActiveControl] != null);
            
            ShowDetailControl();
            SetButtons();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            buttonNext.Focus();
            //DoEvents(): allows any pending focus changes to finish
            //it's not a good practice, but seems work for our purposes (DW-1841)
            System.Windows.Forms.Application.DoEvents();

            // A page that fails validation stays active and nothing else changes.
            if (!((IWizardUserControl)m_DetailControls[m_ActiveControl]).ValidateDetails())
                return;
            m_DetailControls[m_ActiveControl].Visible = false;
            // Steps forward past hidden indexes. An index beyond the list is not in the table, so
            // the loop stops there.
            do
            {
                m_ActiveControl++;
            } while (m_HiddenPages[m_ActiveControl] != null);

            // The wizard ends when the index has run past the last page (for example active 3 of 4
            // becomes 4), or when the button already read Finish because every remaining page is
            // hidden.
            if (m_ActiveControl == m_DetailControls.Count || buttonNext.Text == ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonFinish))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                ShowDetailControl();
                SetButtons();
            }
        }

        /// <summary>
        /// Runs for every close, OK included. The confirmation is asked only for a close without OK
        /// while m_AskWhenCancel is set, and answering No keeps the dialog open.
        /// </summary>
        private void DialogWizardTemplate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK &&
                m_AskWhenCancel && 
                MessageBox.Show(
                    GetResources.Res("DialogWizard.CancelAction.Text"),
                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    // The active page can refuse the close by returning false. An exception from
                    // it is swallowed and leaves e.Cancel as it was.
                    if (m_DetailControls[m_ActiveControl] is IWizardClosing)
                    {
                        e.Cancel = !((IWizardClosing)m_DetailControls[m_ActiveControl]).WizardClosing();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Closing goes through the FormClosing handler, so the confirmation and the page's refusal
        /// still apply; the button's DialogResult supplies Cancel as the result.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only Cancel and Back get localized texts here, because SetButtons sets Next's caption
        /// each time the page changes.
        /// </summary>
        private void DialogWizardTemplate_Load(object sender, EventArgs e)
        {
            buttonCancel.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonCancel);
            buttonBack.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonBack);
        }
        #endregion

        /// <summary>
        /// Jumps straight to the given index, with no validation of the current page and no check
        /// of the hidden table.
        /// </summary>
        public void SetActivePage(int index)
        {
            m_DetailControls[m_ActiveControl].Visible = false;
            m_ActiveControl = index;

            ShowDetailControl();
            SetButtons();
        }
    }
}
