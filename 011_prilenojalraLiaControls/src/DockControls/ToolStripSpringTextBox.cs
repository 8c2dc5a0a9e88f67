using System.Windows.Forms;
using System.Drawing;

namespace prileno.jalraLiaControls.DockControls
{
    public class ToolStripSpringTextBox : ToolStripTextBox
    {
        /// <summary>
        /// Designed to get the control to occupy all (may be changed to specific amount)
        /// of remaining space in the toolstrip it is located in.
        /// </summary>
        /// <param name="constrainingSize"></param>
        /// <returns></returns>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            // Use the default size if the text box is on the overflow menu
            // or is on a vertical ToolStrip.
            if (IsOnOverflow || Owner.Orientation == Orientation.Vertical)
            {
                return DefaultSize;
            }

            // Get the parent's width.
            int width = Owner.DisplayRectangle.Width;
            // Space taken by the overflow button is left free only while that button is visible.
            if (Owner.OverflowButton.Visible)
            {
                width = width - Owner.OverflowButton.Width -
                    Owner.OverflowButton.Margin.Horizontal;
            }

            // Subtract the width of the other items.
            int otherItemCount = 0;
            int separatorWidth = 0;
            foreach (ToolStripItem item in Owner.Items)
            {
                if (!item.IsOnOverflow && item.Visible)
                {
                    // Each spring box adds only its margin and is counted, so that the remaining
                    // width can be shared among them. Every other visible item takes away its full
                    // width plus its margin.
                    if (item is ToolStripSpringTextBox)
                    {
                        otherItemCount++;
                        separatorWidth += item.Margin.Horizontal;
                    }
                    else
                    {
                        separatorWidth += item.Width + item.Margin.Horizontal;
                    }
                }
            }
            width -= separatorWidth;
            // With one spring box it gets all the remaining width. With two spring boxes and 300
            // pixels left, each gets 150.
            if (otherItemCount > 1)
            {
                width /= otherItemCount;
            }

            // Use the default size if the calculated width is less than the
            // default width.
            if (width < DefaultSize.Width)
            {
                width = DefaultSize.Width;
            }

            // Retrieve the preferred size and override the width.
            Size preferredSize = base.GetPreferredSize(constrainingSize);
            preferredSize.Width = width;

            return preferredSize;
        }
    }
}
