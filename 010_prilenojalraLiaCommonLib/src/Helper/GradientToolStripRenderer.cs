/*
 * Paints tool strips and menus in a flat style: a vertical gradient background with a gray bottom
 * line, one text color for every item, tinted fills with a blue-gray outline for pressed or
 * hovered buttons, drop-down buttons and menu items, and short centered separator lines. The three
 * colors are fixed when the renderer is constructed and read by the paint overrides. Items in
 * their normal state fall back to the base renderer.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace prileno.jalraLiaCommonLib.Helper
{
    public class GradientToolStripRenderer : ToolStripRenderer
    {
        /// <summary>
        /// Top color of the background gradient; m_bgEndColor is the bottom color, and m_textColor
        /// replaces the text color of every item.
        /// </summary>
        private Color m_bgStartColor;
        private Color m_bgEndColor;
        private Color m_textColor;

        public GradientToolStripRenderer(Color bgStartColor, Color bgEndColor, Color textColor)
        {
            this.m_bgStartColor = bgStartColor;
            this.m_bgEndColor = bgEndColor;
            this.m_textColor = textColor;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // An angle of 90 degrees runs the gradient downward, so m_bgStartColor sits at the top
            // edge of AffectedBounds and m_bgEndColor at the bottom.
            LinearGradientBrush b = new LinearGradientBrush(e.AffectedBounds,
            this.m_bgStartColor, this.m_bgEndColor, 90);
            e.Graphics.FillRectangle(b, e.AffectedBounds);

            // Draws a one-pixel gray line on the last row of the strip; its x range starts at 0
            // and its y is Height - 1, so it assumes AffectedBounds begins at the origin.
            e.Graphics.DrawLine(new Pen(Color.FromArgb(169, 169, 169)), new Point(0, e.AffectedBounds.Height - 1), new Point(e.AffectedBounds.Width, e.AffectedBounds.Height - 1));
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Setting TextColor before calling the base method makes the base draw the text in
            // m_textColor, whatever the item's own color or state.
            e.TextColor = m_textColor;
            base.OnRenderItemText(e);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
                // Items that are neither pressed nor hovered go to the base renderer; only those
                // two states are painted here.
                if (e.Item.Pressed || e.Item.Selected)
                { 
                    // Pressed is checked first, so a button that is both pressed and selected gets
                    // the darker pressed fill.
                    if (e.Item.Pressed)
                    {
                        // render a pressed button background
                        e.Graphics.FillRectangle(
                            new SolidBrush(Color.FromArgb(148, 173, 204)),
                            1, 1, e.Item.Width - 2, e.Item.Height - 2
                            );
                    } 
                    else if (e.Item.Selected)
                    {
                        // render a selected button background

                        e.Graphics.FillRectangle(
                            new SolidBrush(Color.FromArgb(192, 208, 228)),
                            1, 1, e.Item.Width - 2, e.Item.Height - 2
                            );
                    }
                    System.Drawing.Pen aBorderpen = new Pen(Color.FromArgb(112, 145, 186));

                    // The fill is inset by one pixel on each side and the outline covers the
                    // outermost pixel ring; for a 24x22 item the fill spans 1..22 by 1..20 and the
                    // border runs round 0..23 by 0..21.
                    e.Graphics.DrawRectangle(aBorderpen, 0, 0, e.Item.Width - 1, e.Item.Height - 1);
                }
                else
                {
                    base.OnRenderButtonBackground(e);
                }
        }


        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Same pressed-before-selected rule and the same colors as the button background,
            // applied to drop-down buttons.
            if (e.Item.Pressed || e.Item.Selected)
            {
                if (e.Item.Pressed)
                {
                    // render a pressed button background
                    e.Graphics.FillRectangle(
                        new SolidBrush(Color.FromArgb(148, 173, 204)),
                        1, 1, e.Item.Width - 2, e.Item.Height - 2
                        );
                }
                else
                {
                    // render a selected button background

                    e.Graphics.FillRectangle(
                        new SolidBrush(Color.FromArgb(192, 208, 228)),
                        1, 1, e.Item.Width - 2, e.Item.Height - 2
                        );
                }
                Pen aBorderpen = new Pen(Color.FromArgb(112, 145, 186));

                e.Graphics.DrawRectangle(aBorderpen, 0, 0, e.Item.Width - 1, e.Item.Height - 1);
            }
            else {
                base.OnRenderDropDownButtonBackground(e);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Pressed || e.Item.Selected)
            {
                if (e.Item.Pressed)
                {
                    // render a pressed button background
                    e.Graphics.FillRectangle(
                        new SolidBrush(Color.FromArgb(148, 173, 204)),
                        1, 1, e.Item.Width - 2, e.Item.Height - 2
                        );
                }
                else
                {
                    // render a selected button background

                    e.Graphics.FillRectangle(
                        new SolidBrush(Color.FromArgb(192, 208, 228)),
                        1, 1, e.Item.Width - 2, e.Item.Height - 2
                        );
                }
                Pen aBorderpen = new Pen(Color.FromArgb(112, 145, 186));

                // Unlike the button overrides, the outline starts one pixel in, so the outermost
                // pixel ring of a menu item is not painted by this override.
                e.Graphics.DrawRectangle(aBorderpen, 1, 1, e.Item.Width - 2, e.Item.Height - 2);
            }
            else
            {
                base.OnRenderMenuItemBackground(e);
            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            // Horizontal separators get a line across the middle row from a tenth of the width to
            // a tenth short of the far edge, using integer division; for width 100 and height 6 it
            // runs from (10, 3) to (90, 3).
            if (e.Vertical == false)
            {
                e.Graphics.DrawLine(
                    new Pen(Color.DarkGray),
                    new Point(e.Item.Width / 10, e.Item.Height / 2),
                    new Point(e.Item.Width - e.Item.Width / 10, e.Item.Height / 2)
                    );
            }
            else
            {
                // Vertical separators get a line down the middle column covering the center half
                // of the height; for width 6 and height 20 it runs from (3, 5) to (3, 15).
                e.Graphics.DrawLine(
                    new Pen(Color.DarkGray),
                    new Point(e.Item.Width / 2, e.Item.Height / 4),
                    new Point(e.Item.Width / 2, e.Item.Height - e.Item.Height / 4)
                    );
            }
        }
    }
}
