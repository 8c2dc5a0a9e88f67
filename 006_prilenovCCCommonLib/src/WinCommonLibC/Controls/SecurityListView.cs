using System.Drawing;
using System.Windows.Forms;

namespace prileno.WinCommonLibC.Controls
{
	/// <summary>
	/// A details list of users, groups and computers (SecurityListViewItem) with the columns
	/// name, domain and description. Small images: 0 user, 1 group, 2 computer.
	/// </summary>
	public class SecurityListView : ListView
	{
		public SecurityListView(string nameHeader, string domainHeader, string descriptionHeader)
		{
			View = View.Details;
			FullRowSelect = true;
			HideSelection = false;
			Dock = DockStyle.Fill;
			Columns.Add(nameHeader, 150);
			Columns.Add(domainHeader, 120);
			Columns.Add(descriptionHeader, 200);
			SmallImageList = CreateImages();
		}

		/// <summary>
		/// The text of an item in the given form.
		/// </summary>
		public static string GetDisplayTextForItem(SecurityListViewItem item, SecurityObjectDisplayType displayType)
		{
			switch (displayType)
			{
				case SecurityObjectDisplayType.DisplayName:
					return item.DisplayName;
				case SecurityObjectDisplayType.Computers:
					return string.IsNullOrEmpty(item.Domain) ? item.Name : item.Name + "." + item.Domain;
				default:
					return item.UserPrincipalName;
			}
		}

		/// <summary>
		/// True if the list holds the same object: the same SID or, for objects without SID, the
		/// same name and domain.
		/// </summary>
		public bool ContainsItem(SecurityListViewItem item)
		{
			foreach (SecurityListViewItem listItem in Items)
			{
				if (!string.IsNullOrEmpty(item.Sid) || !string.IsNullOrEmpty(listItem.Sid))
				{
					if (string.Compare(listItem.Sid, item.Sid, true) == 0)
						return true;
				}
				else if (string.Compare(listItem.Name, item.Name, true) == 0 && string.Compare(listItem.Domain, item.Domain, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The first item whose text in the given form is displayText, or null.
		/// </summary>
		public SecurityListViewItem GetItem(string displayText, SecurityObjectDisplayType displayType)
		{
			foreach (SecurityListViewItem item in Items)
			{
				if (GetDisplayTextForItem(item, displayType) == displayText)
					return item;
			}
			return null;
		}

		/// <summary>
		/// Draws the three small images: a person, two persons and a screen.
		/// </summary>
		private static ImageList CreateImages()
		{
			ImageList images = new ImageList();
			images.ColorDepth = ColorDepth.Depth32Bit;
			images.ImageSize = new Size(16, 16);
			for (int kind = 0; kind < 3; kind++)
			{
				Bitmap bitmap = new Bitmap(16, 16);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					if (kind == 2)
					{
						graphics.FillRectangle(Brushes.SteelBlue, 2, 2, 12, 9);
						graphics.DrawRectangle(Pens.DimGray, 2, 2, 12, 9);
						graphics.FillRectangle(Brushes.DimGray, 5, 12, 6, 2);
					}
					else
					{
						int[] offsets = kind == 0 ? new int[] { 4 } : new int[] { 1, 7 };
						foreach (int x in offsets)
						{
							graphics.FillEllipse(Brushes.Peru, x + 2, 2, 5, 5);
							graphics.FillPie(Brushes.SteelBlue, x, 8, 9, 12, 180, 180);
						}
					}
				}
				images.Images.Add(bitmap);
			}
			return images;
		}
	}
}
