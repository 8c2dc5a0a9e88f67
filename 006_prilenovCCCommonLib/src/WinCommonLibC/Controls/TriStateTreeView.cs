using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.Controls
{
	/// <summary>
	/// A tree view with three-state check boxes (state images). Checking or unchecking a node sets
	/// all its children the same; a parent is checked when all its children are, unchecked when
	/// none is and indeterminate otherwise. Every change raises AfterCheck for the node.
	/// Built with an image list, the tree holds three images per given image in a row: greyed for
	/// unchecked, normal for checked and faded for indeterminate (a node's image index of
	/// 3 * n + 1 is the normal image of image n); the node image follows its check state.
	/// </summary>
	public class TriStateTreeView : TreeView
	{
		private bool m_Locked;
		private bool m_StateImages;

		public TriStateTreeView()
		{
			StateImageList = CreateCheckBoxImages();
		}

		public TriStateTreeView(ImageList images) : this()
		{
			ImageList = CreateStateImages(images);
			m_StateImages = true;
		}

		/// <summary>
		/// With true the user cannot change the check boxes; SetChecked still works.
		/// </summary>
		public bool Locked
		{
			get { return m_Locked; }
			set { m_Locked = value; }
		}

		/// <summary>
		/// The check state of a node.
		/// </summary>
		public static TriCheckState GetChecked(TreeNode node)
		{
			return node.StateImageIndex < 0 ? TriCheckState.Unchecked : (TriCheckState)node.StateImageIndex;
		}

		/// <summary>
		/// Sets the state of a node, passes a checked or unchecked state to all its children and
		/// updates its parents.
		/// </summary>
		public void SetChecked(TreeNode node, TriCheckState state)
		{
			SetState(node, state);
			if (state != TriCheckState.Indeterminate)
			{
				SetStateOfAll(node.Nodes, state);
			}

			for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
			{
				bool allChecked = true;
				bool allUnchecked = true;
				foreach (TreeNode child in parent.Nodes)
				{
					TriCheckState childState = GetChecked(child);
					allChecked &= childState == TriCheckState.Checked;
					allUnchecked &= childState == TriCheckState.Unchecked;
				}
				SetState(parent, allChecked ? TriCheckState.Checked : allUnchecked ? TriCheckState.Unchecked : TriCheckState.Indeterminate);
			}
		}

		/// <summary>
		/// Sets every node of the tree to the state.
		/// </summary>
		public void SetAllNodesCheckState(TriCheckState state)
		{
			SetStateOfAll(Nodes, state);
		}

		#region Private

		private void SetStateOfAll(TreeNodeCollection nodes, TriCheckState state)
		{
			foreach (TreeNode node in nodes)
			{
				SetState(node, state);
				SetStateOfAll(node.Nodes, state);
			}
		}

		private void SetState(TreeNode node, TriCheckState state)
		{
			TriCheckState oldState = GetChecked(node);
			node.StateImageIndex = (int)state;
			ShowState(node);
			if (oldState != state)
			{
				OnAfterCheck(new TreeViewEventArgs(node, TreeViewAction.Unknown));
			}
		}

		/// <summary>
		/// Shows the check box of a node that has no state yet and picks its image of the state.
		/// </summary>
		private void ShowState(TreeNode node)
		{
			if (node.StateImageIndex < 0)
			{
				node.StateImageIndex = (int)TriCheckState.Unchecked;
			}
			if (m_StateImages && node.ImageIndex >= 0)
			{
				node.ImageIndex = node.ImageIndex / 3 * 3 + node.StateImageIndex;
				node.SelectedImageIndex = node.ImageIndex;
			}
		}

		private void ShowStateOfAll(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				ShowState(node);
				ShowStateOfAll(node.Nodes);
			}
		}

		private void ToggleNode(TreeNode node)
		{
			if (!m_Locked)
			{
				SetChecked(node, GetChecked(node) == TriCheckState.Checked ? TriCheckState.Unchecked : TriCheckState.Checked);
			}
		}

		private static ImageList CreateCheckBoxImages()
		{
			ImageList images = new ImageList();
			images.ImageSize = new Size(16, 16);
			images.ColorDepth = ColorDepth.Depth32Bit;
			Rectangle box = new Rectangle(1, 1, 13, 13);
			for (int state = 0; state < 3; state++)
			{
				Bitmap bitmap = new Bitmap(16, 16);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					if (state == (int)TriCheckState.Indeterminate)
						ControlPaint.DrawMixedCheckBox(graphics, box, ButtonState.Checked);
					else
						ControlPaint.DrawCheckBox(graphics, box, state == (int)TriCheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
				}
				images.Images.Add(bitmap);
			}
			return images;
		}

		private static ImageList CreateStateImages(ImageList source)
		{
			ImageList images = new ImageList();
			images.ImageSize = source.ImageSize;
			images.ColorDepth = source.ColorDepth;
			ColorMatrix faded = new ColorMatrix();
			faded.Matrix33 = 0.5f;
			foreach (Image image in source.Images)
			{
				Bitmap greyed = new Bitmap(image.Width, image.Height);
				Bitmap fadedImage = new Bitmap(image.Width, image.Height);
				using (Graphics graphics = Graphics.FromImage(greyed))
				{
					ControlPaint.DrawImageDisabled(graphics, image, 0, 0, Color.Transparent);
				}
				using (Graphics graphics = Graphics.FromImage(fadedImage))
				using (ImageAttributes attributes = new ImageAttributes())
				{
					attributes.SetColorMatrix(faded);
					graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
				}
				images.Images.Add(greyed);
				images.Images.Add(image);
				images.Images.Add(fadedImage);
			}
			return images;
		}

		#endregion

		#region Overrides

		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
			ShowStateOfAll(Nodes);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			TreeViewHitTestInfo hit = HitTest(e.Location);
			if (e.Button == MouseButtons.Left && hit.Node != null && hit.Location == TreeViewHitTestLocations.StateImage)
			{
				ToggleNode(hit.Node);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Space && SelectedNode != null)
			{
				ToggleNode(SelectedNode);
				e.Handled = true;
			}
		}

		#endregion
	}
}
