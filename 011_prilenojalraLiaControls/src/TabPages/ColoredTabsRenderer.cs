/*
 * Paints SandDock document-strip tabs in a custom shape while keeping the rest of the Office 2007
 * look. Each tab's outline has a curved left edge built from Bezier segments. Its fill is a
 * vertical gradient that changes with the tab's state, and it has a gray border. Text is drawn
 * after an optional icon. The container background is left to the base renderer.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TD.SandDock;
using TD.SandDock.Rendering;


namespace prileno.jalraLiaControls.TabPages
{
	public class ColoredTabsRenderer : Office2007Renderer
	{
		/// <summary>
		/// Adds nothing of its own; the base renderer paints the background.
		/// </summary>
		protected override void DrawDockContainerBackground(Graphics graphics, DockContainer container, Rectangle bounds)
		{
			base.DrawDockContainerBackground (graphics, container, bounds);
		}
		protected override void DrawDocumentStripTab(Graphics graphics, Rectangle bounds, Rectangle contentBounds, Image image, string text, Font font, Color backColor, Color foreColor, DrawItemState state, bool drawSeparator)
		{
			// High-quality compositing and smoothing keep the curved left edge of the outline free
			// of jagged steps.
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			// AddBeziers needs 3n+1 points, so these 13 points make four cubic segments. The first
			// curves from the bottom-left up to (Left+30, Top). The others have their control
			// points on the line, so they run straight along the top and the right edge.
			Point[] beziers = new Point[13]
				{	
					new Point(bounds.Left, bounds.Bottom),
					new Point(bounds.Left + 20, bounds.Top - 2),
					new Point(bounds.Left + 15, bounds.Top),
					new Point(bounds.Left + 30, bounds.Top),
					new Point(bounds.Left + 30, bounds.Top),
					new Point(bounds.Left + bounds.Width - 5, bounds.Top),
					new Point(bounds.Left + bounds.Width - 5, bounds.Top),
					new Point(bounds.Left + bounds.Width, bounds.Top),
					new Point(bounds.Left + bounds.Width, bounds.Top),
					new Point(bounds.Left + bounds.Width, bounds.Bottom),
					new Point(bounds.Left + bounds.Width, bounds.Bottom),
					new Point(bounds.Left + bounds.Width, bounds.Top),
					new Point(bounds.Left + bounds.Width, bounds.Bottom)};
			GraphicsPath path = new GraphicsPath();
			path.AddBeziers (beziers);
			Region r = new Region(path);
			LinearGradientBrush consBrushS;
			// The == test matches only exactly Selected or Default, so any combined flag value
			// goes to the else branch.
			if (state == System.Windows.Forms.DrawItemState.Selected ||  state == System.Windows.Forms.DrawItemState.Default)
			{
				consBrushS = new LinearGradientBrush(new Point(0,bounds.Top), new Point(0,bounds.Top + bounds.Height), Color.LightGray, ControlPaint.Light(backColor));
				graphics.FillRegion(consBrushS, r);
				graphics.DrawPath(new Pen(Color.FromArgb(160,160,160)), path);
				// Draws a line one pixel above the bottom edge, closing the tab along its base.
				graphics.DrawLine(new Pen(Color.FromArgb(160,160,160)), new Point(bounds.Left, bounds.Bottom -1), new Point(bounds.Left + bounds.Width, bounds.Bottom - 1));
			}
			else
			{
				consBrushS = new LinearGradientBrush(new Point(0,bounds.Top), new Point(0,bounds.Top + bounds.Height), Color.White, backColor);
				graphics.FillRegion(consBrushS, r);
				graphics.DrawPath(new Pen(Color.FromArgb(120,120,120)), path);
			}

			if (image != null)
			{
				// The icon starts 20 px in, past the curve. Height/2 - 7 centres a 14-pixel-high
				// image, so a height of 24 puts it at Top+5.
				graphics.DrawImage(image, new Point(bounds.Left + 20, bounds.Top + ((bounds.Height / 2) - 7)));
				// The text is shifted 42 px to clear the icon, against 22 px when there is no
				// image.
				graphics.DrawString(text, font, new SolidBrush(foreColor), new PointF(contentBounds.Left + 42, contentBounds.Top +((contentBounds.Height / 2) - 5)));
			}
			else
				graphics.DrawString(text, font, new SolidBrush(foreColor), new PointF(contentBounds.Left + 22, contentBounds.Top +((contentBounds.Height / 2) - 5)));
		}
	}
}
