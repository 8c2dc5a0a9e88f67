using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Factory;

using prileno.vCCAPI;

namespace prileno.vCCDesktopFrontend.Controls
{
	public class TopicMenuItem : System.Windows.Forms.UserControl
	{
		TopicMenuItemCaller m_menuClick;
		bool m_Selected;
		TopicTreeViewControl m_AssignedTreeViewControl;
		Topic m_Topic;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.Label labelRight;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Properties
		public TopicTypes TopicType
		{
			get
			{
				return m_Topic.TopicType;
			}
		}

		public Topic Topic
		{
			get
			{
				return m_Topic;
			}
		}

		public string MenuItemText
		{
			get
			{
				return m_Topic.NameCharUnderLined;
			}
		}
	
		public TopicTreeViewControl MenuItemAssignedTreeView
		{
			get
			{
				return m_AssignedTreeViewControl;
			}
		}

		public bool MenuItemSelected
		{
			get
			{
				return m_Selected;
			}
			set
			{
				m_Selected = value;
				// Every assignment repaints the item and shows or hides the tree view, even when
				// the value is unchanged.
				ItemStatusChanged();
			}
		}

		/// <summary>
		/// Write-only; while unset, a click only recolours the item.
		/// </summary>
		public TopicMenuItemCaller MenuItemSelectCaller
		{
			set
			{
				m_menuClick = value;
			}
		}
		#endregion

		#region ctor
		/// <summary>
		/// topic must not be null, since its name and image index are read right away.
		/// </summary>
		public TopicMenuItem(ImageList images,Topic topic, TopicTreeViewControl menuItemControl)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Stretch user control to full size of panel
			this.Dock = DockStyle.Fill;
	
			// Attach mouse enter and mouse leave events
			labelLeft.MouseEnter += new EventHandler(MenuItem_MouseEnter);
			labelLeft.MouseLeave += new EventHandler(MenuItem_MouseLeave);
			labelRight.MouseEnter += new EventHandler(MenuItem_MouseEnter);
			labelRight.MouseLeave += new EventHandler(MenuItem_MouseLeave);

			// Attach click events
			labelLeft.Click += new EventHandler(MenuItem_Click);
			labelRight.Click += new EventHandler(MenuItem_Click);

			// Set topic menu item text
			labelRight.Text = topic.Name;

			// Set topic menu item icons
			labelLeft.ImageList = images;
			labelLeft.ImageIndex = topic.ImageIndex;

			// Store information about the topic and bound control
			m_Topic = topic;
			m_AssignedTreeViewControl = menuItemControl;

			// Assign the bound control to the full panel view
			if(m_AssignedTreeViewControl != null)
			{
				// The tree view stays hidden until this item is selected; ItemStatusChanged
				// toggles it.
				m_AssignedTreeViewControl.Dock = DockStyle.Fill;
				m_AssignedTreeViewControl.Visible = false;
			}

			// Add this userControl to the topic list bar
			this.Dock = DockStyle.Bottom;
		}
		#endregion

		#region public methods
		/// <summary>
		/// The steps run in order: the tree view may veto, its user state is saved only once
		/// leaving is allowed, then the module access layer gets the final say. Without a tree
		/// view, only that layer decides.
		/// </summary>
		public bool LeaveTopicPossible()
		{
			// Leave active item (save data, or ask for save first)
			bool bLeaveTopicPossible = true;
			if(m_AssignedTreeViewControl != null)
			{
				if(m_AssignedTreeViewControl.LeaveActiveItemPossible())
				{
					// Save user state from current topic
					m_AssignedTreeViewControl.SaveTreeViewStateForUser(false); 
				} 
				else 
				{
					// User has not pressed save or discard changes, ask that 
					// topic can be left? With dialoag canceled, we cannot leave the topic
					bLeaveTopicPossible = false;
				}
			}

			// Leave active topic by hiding client
			if(bLeaveTopicPossible)
			{
				// A false result here still blocks the switch, even though the tree view state has
				// already been saved.
				bLeaveTopicPossible = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.TopicLeave(m_Topic.TopicType);
			}
			return bLeaveTopicPossible;
		}
		#endregion

		#region private methods
		/// <summary>
		/// Reuses the mouse-leave handler with null arguments to apply the resting colours for the
		/// current selection state.
		/// </summary>
		private void ItemStatusChanged()
		{
			// Trigger UI update for all changes
			MenuItem_MouseLeave(null,null);

			// Update userControl state
			if(m_AssignedTreeViewControl != null)
			{
				m_AssignedTreeViewControl.Visible = m_Selected;
				if(m_Selected == true)
				{
					// Set focus on tree view to allow
					// direct keyboard interaction if wanted
					m_AssignedTreeViewControl.SetFocusOnTreeView();
				}
			}
		}

		// Surface items
		private void MenuItem_MouseEnter(object sender, EventArgs e)
		{
			// MouseEnter event on UI, change user control color
			if(m_Selected == true)
			{
				labelLeft.BackColor = SystemColors.ActiveCaption;
				labelLeft.ForeColor = SystemColors.ActiveCaptionText;
				labelRight.BackColor = SystemColors.ActiveCaption;
				labelRight.ForeColor = SystemColors.ActiveCaptionText;
			}
			else
			{
				// Hover highlight is shown only for unselected items; a selected item keeps its
				// active colours.
				labelLeft.BackColor = SystemColors.InactiveCaption;
				labelLeft.ForeColor = SystemColors.InactiveCaptionText;
				labelRight.BackColor = SystemColors.InactiveCaption;
				labelRight.ForeColor = SystemColors.InactiveCaptionText;
			}
		}

		private void MenuItem_MouseLeave(object sender, EventArgs e)
		{
			if(m_Selected == true)
			{
				labelLeft.BackColor = SystemColors.ActiveCaption;
				labelLeft.ForeColor = SystemColors.ActiveCaptionText;
				labelRight.BackColor = SystemColors.ActiveCaption;
				labelRight.ForeColor = SystemColors.ActiveCaptionText;
			}
			else
			{
				labelLeft.BackColor = SystemColors.Menu;
				labelLeft.ForeColor = SystemColors.MenuText;
				labelRight.BackColor = SystemColors.Menu;
				labelRight.ForeColor = SystemColors.MenuText;
			}
		}
		
		// Item is clicked
		private void MenuItem_Click(object sender, EventArgs e)
		{
			// Change control surface
			labelLeft.BackColor = SystemColors.ActiveCaption;
			// Active colours are shown before the caller decides; m_Selected is not changed here,
			// so the next mouse leave repaints from it.
			labelLeft.ForeColor = SystemColors.ActiveCaptionText;
			labelRight.BackColor = SystemColors.ActiveCaption;
			labelRight.ForeColor = SystemColors.ActiveCaptionText;				

			// Click event on UI, ask caller (topic menu) to change to the new topic
			if(m_menuClick != null)
			{
				// The caller gets the underlined name text, not the Topic, so it has to match
				// items by that string.
				m_menuClick.TopicMenuItemSelected(this.MenuItemText);
			}
		}
		#endregion
		
		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion 
		#region Designer generated code

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelRight = new System.Windows.Forms.Label();
			this.labelLeft = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.labelRight);
			this.panel1.Controls.Add(this.labelLeft);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(360, 36);
			this.panel1.TabIndex = 0;
			// 
			// labelRight
			// 
			this.labelRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelRight.Location = new System.Drawing.Point(32, 0);
			this.labelRight.Name = "labelRight";
			this.labelRight.Size = new System.Drawing.Size(324, 32);
			this.labelRight.TabIndex = 0;
			this.labelRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelLeft
			// 
			this.labelLeft.BackColor = System.Drawing.Color.Transparent;
			this.labelLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelLeft.Location = new System.Drawing.Point(0, 0);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(32, 32);
			this.labelLeft.TabIndex = 0;
			// 
			// TopicMenuItem
			// 
			this.Controls.Add(this.panel1);
			this.Name = "TopicMenuItem";
			this.Size = new System.Drawing.Size(360, 36);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
