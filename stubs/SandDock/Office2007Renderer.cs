// Stand-in for TD.SandDock.Rendering (the renderers of the SandDock docking library): the
// Office 2007 look that the manager uses to draw dock containers and document tabs. Derived
// renderers override the two drawing methods.
namespace TD.SandDock.Rendering
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>Border of a dockable window.</summary>
    public enum BorderStyle
    {
        None,
        Flat
    }

    /// <summary>Draws dock containers and document tabs in Office 2007 colours.</summary>
    public class Office2007Renderer
    {
        private static readonly Color s_lightBlue = Color.FromArgb(227, 239, 255);
        private static readonly Color s_darkBlue = Color.FromArgb(175, 210, 255);
        private static readonly Color s_borderBlue = Color.FromArgb(101, 147, 207);

        /// <summary>Fills the background of a dock container.</summary>
        protected internal virtual void DrawDockContainerBackground(Graphics graphics, DockContainer container, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, s_lightBlue, s_darkBlue, LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>Draws one tab of the document strip: background, image and text.</summary>
        protected internal virtual void DrawDocumentStripTab(Graphics graphics, Rectangle bounds, Rectangle contentBounds, Image image, string text, Font font, Color backColor, Color foreColor, DrawItemState state, bool drawSeparator)
        {
            bool selected = (state & DrawItemState.Selected) == DrawItemState.Selected;
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.White, selected ? backColor : s_darkBlue, LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(brush, bounds);
            }
            using (Pen pen = new Pen(s_borderBlue))
            {
                graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
            int x = contentBounds.Left + 4;
            if (image != null)
            {
                graphics.DrawImage(image, new Rectangle(x, contentBounds.Top + (contentBounds.Height - 16) / 2, 16, 16));
                x += 20;
            }
            TextRenderer.DrawText(graphics, text, font, new Rectangle(x, contentBounds.Top, contentBounds.Right - x, contentBounds.Height), foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
