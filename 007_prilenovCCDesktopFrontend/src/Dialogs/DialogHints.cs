/*
 * Shows a random "did you know" hint from a culture-specific text resource in vCCResources.dll,
 * inside a read-only rich text box. The constructor builds the controls, sets localized texts and
 * icons, loads the hint lines once and shows a first hint; the Next button draws another. The hint
 * list and the last shown index are shared by loading and display. When the form closes, the
 * show-again checkbox state is stored as a user setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.User;
using System.Drawing;
using System.Reflection;
using System.Linq;
using System.Diagnostics.Eventing.Reader;
using System.Text;

namespace prileno.vCCDesktopFrontend.Dialogs
{
   [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Because it is necessary")]
   public class DialogHints : Form
    {
      private System.ComponentModel.IContainer components = null;
      private PictureBox pictureBox1;
      private CheckBox checkBoxShowAgain;
      private Button buttonClose;
      private Button buttonNext;
      private Label labelDoYouKnow;
      private RichTextBox richTextBox1;

      /// <summary>
      /// Holds the non-blank resource lines, untrimmed and in file order. ShowNextHint indexes into
      /// it, so it needs at least one entry.
      /// </summary>
      private List<string> m_Hints = new List<string>();
      /// <summary>
      /// The value -1 matches no real index, so the first draw is accepted at once.
      /// </summary>
      private int m_LastHintIndex = -1;

      public DialogHints()
      {
         InitializeComponent();

         this.Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.vCC,
                                             "prileno.vCCResources.Icons.lightbulb_on.ico");

         this.pictureBox1.Image = ModuleAccessor.GetImage48FromModule(ModuleTypes.vCC,
                                                           "prileno.vCCResources.Icons.lightbulb_on.ico");

         this.Text = GetResources.Res("DialogHints.Title");
         this.buttonClose.Text = ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ButtonClose);
         this.buttonNext.Text = GetResources.Res("DialogHints.Button.ShowNext");
         this.checkBoxShowAgain.Text = GetResources.Res("DialogHints.CheckBox.ShowAgain");
         this.labelDoYouKnow.Text = GetResources.Res("DialogHints.Label.DoYouKnow");

         // Hooking FormClosing makes the setting save however the form closes: the Close button,
         // Escape or the title bar.
         this.FormClosing += new FormClosingEventHandler(DialogHints_FormClosing);

         // The hints must be loaded before the first ShowNextHint call, since that call indexes
         // the list.
         LoadHints();
         ShowNextHint();
      }

      private void ShowNextHint()
      {
         var rand = new System.Random();

         int randomIdx;

         // Draws again until the index differs from the last one. rand.Next excludes its upper
         // bound. With three hints and a last index of 1, a draw of 1 repeats and a draw of 2 is
         // accepted. With one hint the loop ends after the first draw.
         do
         {
            randomIdx = rand.Next(0, this.m_Hints.Count);
         }
         while (this.m_Hints.Count > 1 && this.m_LastHintIndex == randomIdx);

         this.m_LastHintIndex = randomIdx;

         var hint = this.m_Hints[randomIdx];

         // If the current culture is not German,
         // replace the double quotes in the hint text with single quotes.
         // The inner quoted text will be formatted in bold.

         if (CultureInfo.CurrentUICulture.LCID != 1031)
         {
            this.richTextBox1.Text = hint.Replace("\"", "'");
         }
         else
         {
            this.richTextBox1.Text = hint;
         }
         // Format the inner quoted text

         var startIndex = hint.IndexOf('\"');

         if (startIndex == -1)
         {
            return;
         }

         // Skips the opening quote. For the hint `Use "F5" now`, the quote is at 4, startIndex
         // becomes 5, endIndex is 7, and the length of 2 selects F5.
         startIndex++;

         var endIndex = hint.IndexOf('\"', startIndex);

         if (endIndex == -1)
         {
            return;
         }

         // The offsets come from the original hint but still match the box text, because replacing
         // each " with ' keeps the length. Only the first quoted span is made bold.
         this.richTextBox1.SelectionStart = startIndex;
         this.richTextBox1.SelectionLength = endIndex - startIndex;
         this.richTextBox1.SelectionFont = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold);

         // Clears the selection so no text stays highlighted.
         this.richTextBox1.SelectionStart = 0;
         this.richTextBox1.SelectionLength = 0;
      }

      private void LoadHints()
      {
         var cultureInfoString = string.Empty;

         // LCID 1031 is German (Germany). Every other UI culture gets the English file.
         if (CultureInfo.CurrentUICulture.LCID == 1031)
         {
            cultureInfoString = "prileno.vCCResources.Hints.Didyouknow_DE.txt";
         }
         else
         {
            cultureInfoString = "prileno.vCCResources.Hints.Didyouknow_EN.txt";
         }
         {
            var resourceStream = Assembly.LoadFrom("vCCResources.dll")
                                         .GetManifestResourceStream(cultureInfoString);

            var streamReader = new StreamReader(resourceStream, Encoding.Default);

            var line = string.Empty;

            do
            {
               line = streamReader.ReadLine();

               // Lines that are empty or only whitespace are skipped.
               if (line != null && line.Trim() != string.Empty)
               {
                  this.m_Hints.Add(line);
               }
            } while (line != null);
         }
      }
      private void DialogHints_FormClosing(object sender, FormClosingEventArgs e)
      {
         try
         {
            // UserSetting1 is set to 1 only when the box is unchecked. The setting is saved in
            // both cases under the current user's full name.
            var UserSetting = new UserSetting();
            if (!this.checkBoxShowAgain.Checked)
            {
               UserSetting.UserSetting1 = 1;
            }

            UserSettingsDb.SaveUserSettings(vCCUser.GetUserIdentity().FullName, UserSettingTypes.DontShowDialogHintsStart, UserSetting);
         }
         catch (Exception)
         {
            // just eat any exception
         }
      }

      private void buttonClose_Click(object sender, EventArgs e)
      {
        this.Close();
      }

      private void buttonNext_Click(object sender, EventArgs e)
      {
         ShowNextHint();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// The German texts here are replaced in the constructor. The Close button is both
      /// AcceptButton and CancelButton, so Enter and Escape both close the form. The checkbox
      /// starts checked.
      /// </summary>
      private void InitializeComponent()
      {
         this.pictureBox1 = new PictureBox();
         this.checkBoxShowAgain = new CheckBox();
         this.buttonClose = new Button();
         this.buttonNext = new Button();
         this.labelDoYouKnow = new Label();
         this.richTextBox1 = new RichTextBox();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
         this.SuspendLayout();
         //
         // pictureBox1
         //
         this.pictureBox1.Location = new Point(12, 12);
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.Size = new Size(48, 48);
         this.pictureBox1.TabIndex = 0;
         this.pictureBox1.TabStop = false;
         //
         // checkBoxShowAgain
         //
         this.checkBoxShowAgain.AutoSize = true;
         this.checkBoxShowAgain.Checked = true;
         this.checkBoxShowAgain.CheckState = CheckState.Checked;
         this.checkBoxShowAgain.Location = new Point(12, 193);
         this.checkBoxShowAgain.Name = "checkBoxShowAgain";
         this.checkBoxShowAgain.Size = new Size(170, 17);
         this.checkBoxShowAgain.TabIndex = 2;
         this.checkBoxShowAgain.Text = "Beim Programm-Start anzeigen";
         this.checkBoxShowAgain.UseVisualStyleBackColor = true;
         //
         // buttonClose
         //
         this.buttonClose.DialogResult = DialogResult.Cancel;
         this.buttonClose.Location = new Point(391, 189);
         this.buttonClose.Name = "buttonClose";
         this.buttonClose.Size = new Size(75, 23);
         this.buttonClose.TabIndex = 4;
         this.buttonClose.Text = "Schliessen";
         this.buttonClose.UseVisualStyleBackColor = true;
         this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
         //
         // buttonNext
         //
         this.buttonNext.Location = new Point(310, 189);
         this.buttonNext.Name = "buttonNext";
         this.buttonNext.Size = new Size(75, 23);
         this.buttonNext.TabIndex = 3;
         this.buttonNext.Text = "Weiter...";
         this.buttonNext.UseVisualStyleBackColor = true;
         this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
         //
         // labelDoYouKnow
         //
         this.labelDoYouKnow.AutoSize = true;
         this.labelDoYouKnow.Location = new Point(66, 22);
         this.labelDoYouKnow.Name = "labelDoYouKnow";
         this.labelDoYouKnow.Size = new Size(108, 13);
         this.labelDoYouKnow.TabIndex = 0;
         this.labelDoYouKnow.Text = "Wussten Sie schon...";
         //
         // richTextBox1
         //
         this.richTextBox1.Location = new Point(12, 66);
         this.richTextBox1.Name = "richTextBox1";
         this.richTextBox1.ReadOnly = true;
         this.richTextBox1.Size = new Size(454, 117);
         this.richTextBox1.TabIndex = 3;
         this.richTextBox1.Text = "";
         //
         // DialogHints
         //
         this.AcceptButton = this.buttonClose;
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.CancelButton = this.buttonClose;
         this.ClientSize = new Size(478, 218);
         this.Controls.Add(this.richTextBox1);
         this.Controls.Add(this.labelDoYouKnow);
         this.Controls.Add(this.buttonNext);
         this.Controls.Add(this.buttonClose);
         this.Controls.Add(this.checkBoxShowAgain);
         this.Controls.Add(this.pictureBox1);
         this.FormBorderStyle = FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DialogHints";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = "DialogHints";
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
