/*
 * Renders a short text string centred on a square gradient background and returns it as a Bitmap,
 * an Image or an Icon. CreateBitmap does all the drawing, and CreateImage and CreateIcon only wrap
 * the bitmap it returns. Centring relies on MeasureDisplayString, which measures the bounds the
 * characters cover rather than the font's full line box. A rounded-rectangle path builder and hex
 * colour conversions sit alongside.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace prileno.jalraLiaCommonLib.Helper
{
    public class IconGenerator
    {
            public static Bitmap CreateBitmap(string text, int size, int roundRadius, Color bgColor1, Color bgColor2, Font font, Color fontColor)
            {
                Bitmap bmp = new Bitmap(size, size);
                Graphics g = Graphics.FromImage(bmp);
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                // The gradient runs along the diagonal from the top-left to the bottom-right
                // corner, from bgColor1 to bgColor2.
                Brush bg = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(bmp.Width, bmp.Height), bgColor1, bgColor2);
                g.FillRectangle(bg, new Rectangle(0, 0, bmp.Width, bmp.Height));

                // A new Font is built from the family, size and style of the caller's font, and
                // the local parameter now refers to it.
                font = new Font(font.FontFamily, font.Size, font.Style);
                StringFormat stringFormat = new StringFormat();
                // With NoWrap and no trimming, text wider than size gets a negative x and is
                // clipped on both sides instead of being wrapped or shortened.
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                stringFormat.Trimming = StringTrimming.None;
                // With size 32 and a measured width of 20, x = (32 - 20) / 2 = 6. y is worked out
                // the same way from the height.
                float x = (size - MeasureDisplayString(g, text, font).Width) / 2;
                float y = (size - MeasureDisplayString(g, text, font).Height) / 2;
                g.DrawString(text, font, new SolidBrush(fontColor), x, y, stringFormat);
                g.Flush();
                return bmp;
            }


            public static Image CreateImage(string text, int size, int roundRadius, Color bgColor1, Color bgColor2, Font font, Color fontColor){
                Bitmap bmp = CreateBitmap(text, size, roundRadius, bgColor1, bgColor2,font, fontColor);
                return bmp;
            }

            public static Icon CreateIcon(string text, int size, int roundRadius, Color bgColor1, Color bgColor2, Font font, Color fontColor)
            {

                Bitmap bmp = CreateBitmap(text, size, roundRadius, bgColor1, bgColor2, font, fontColor);


                // GetHicon creates a Windows icon handle from the bitmap, and Icon.FromHandle
                // wraps that handle.
                IntPtr Hicon = bmp.GetHicon();
                Icon icon = Icon.FromHandle(Hicon);


                return icon;
            }

            // Create a rounded rectangle using the specified corner radius.
            // Add extra room for wide lines.
            private static GraphicsPath CreateRoundedRectangle(int x, int y, int width, int height, int radius, int lw)
            {
                GraphicsPath path = new GraphicsPath();
                // d is the arc diameter. With radius 4, width 32 and lw 1, d = 8 and the
                // right-hand arcs start at x + 23.
                int d = radius * 2;
                // Arcs run clockwise from the top-left corner at 180, 270, 0 and 90 degrees. lw
                // shifts the left, right and bottom edges inward but not the top.
                path.AddArc(x + lw, y, d, d, 180, 90);
                path.AddArc(x + width - d - lw, y, d, d, 270, 90);
                path.AddArc(x + width - d - lw, y + height - d - lw, d, d, 0, 90);
                path.AddArc(x + lw, y + height - d - lw, d, d, 90, 90);
                path.CloseFigure();
                return path;
            }

            /// <summary>
            /// Measure text string
            /// </summary>
            private static SizeF MeasureDisplayString(Graphics graphics, string text, Font font)
            {
                StringFormat format = new StringFormat();
                RectangleF rect = new RectangleF(0, 0, 1000, 1000);
                // MeasureTrailingSpaces makes trailing spaces count toward the width, so "A "
                // measures wider than "A".
                format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
                CharacterRange[] ranges = {new CharacterRange(0, text.Length)};
                Region[] regions = new Region[1];
                format.SetMeasurableCharacterRanges(ranges);
                regions = graphics.MeasureCharacterRanges(text, font, rect, format);
                // GetBounds gives the area actually covered by the characters. For empty text the
                // single range has length zero, and libgdiplus returns no region for it.
                if (regions.Length == 0)
                    return SizeF.Empty;
                rect = regions[0].GetBounds(graphics);
                // Right and Bottom are returned instead of Width and Height, so any offset of the
                // glyphs from the origin is included in the size.
                return new SizeF(rect.Right, rect.Bottom);
            }

            public static Color ColorFromHex(string hex)
            {
                // Parses HTML colour notation, such as "#RRGGBB" or a colour name.
                return System.Drawing.ColorTranslator.FromHtml(hex);
            }

            public static string ColorToHex(Color color)
            {
                // Produces HTML colour notation, and the alpha channel is not part of the result.
                return System.Drawing.ColorTranslator.ToHtml(color);
            }
    }

}
