using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace MeltaTor.IconHelpers
{
    /// <summary>
    /// File icons for the tree views. There is no Windows shell to ask for the registered icon, so
    /// each icon is drawn: a plain page with the first letters of the file's extension.
    /// </summary>
    public class IconHelper
    {
        /// <summary>
        /// Draws the icon of a file name.
        /// </summary>
        public class IconReader
        {
            /// <summary>
            /// Icon sizes: Large is 32x32 pixels, Small is 16x16.
            /// </summary>
            public enum IconSize
            {
                Large = 0,
                Small = 1
            }

            /// <summary>
            /// Draws the page icon for a file name: for example "report.docx" gives a page
            /// labelled "DO" (Small) or "DOC" (Large). A name without extension gives a blank page.
            /// </summary>
            /// <param name="name">The file name or path.</param>
            /// <param name="size">The icon size.</param>
            /// <returns>A new bitmap the caller owns.</returns>
            public static Bitmap GetFileIcon(string name, IconSize size)
            {
                int side = size == IconSize.Large ? 32 : 16;
                string extension = GetExtension(name).ToUpperInvariant();
                string label = extension.Substring(0, Math.Min(extension.Length, size == IconSize.Large ? 3 : 2));
                Bitmap bitmap = new Bitmap(side, side);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (GraphicsPath page = new GraphicsPath())
                {
                    // The page fills most of the height; its top right corner is folded.
                    float left = side * 0.125f, top = 0, right = side - left - 1, bottom = side - 1, fold = side * 0.25f;
                    page.AddLines(new[]
                    {
                        new PointF(left, top), new PointF(right - fold, top), new PointF(right, top + fold),
                        new PointF(right, bottom), new PointF(left, bottom)
                    });
                    page.CloseFigure();
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.FillPath(Brushes.White, page);
                    graphics.DrawPath(Pens.Gray, page);
                    graphics.DrawLines(Pens.Gray, new[] { new PointF(right - fold, top), new PointF(right - fold, top + fold), new PointF(right, top + fold) });
                    if (label.Length > 0)
                    {
                        // The label sits in a band across the lower part of the page.
                        RectangleF band = new RectangleF(0, side * 0.4f, side, side * 0.5f);
                        graphics.FillRectangle(Brushes.SteelBlue, band);
                        graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        using (Font font = new Font(FontFamily.GenericSansSerif, band.Height * (size == IconSize.Large ? 0.75f : 0.9f), FontStyle.Bold, GraphicsUnit.Pixel))
                        using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                        {
                            graphics.DrawString(label, font, Brushes.White, band, format);
                        }
                    }
                }
                return bitmap;
            }

            /// <summary>
            /// The extension of a file name without its dot, or empty. Unlike Path.GetExtension it
            /// accepts any character, since vault names are not checked against Windows paths.
            /// </summary>
            internal static string GetExtension(string name)
            {
                string fileName = name ?? string.Empty;
                int dot = fileName.LastIndexOf('.');
                return dot < 0 || dot < fileName.LastIndexOfAny(new[] { '\\', '/' }) ? string.Empty : fileName.Substring(dot + 1);
            }
        }
    }
}
