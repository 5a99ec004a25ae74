/*
 * Draws the installation-type pictures at run time. Each property read paints a new 99×94 bitmap:
 * a light-blue disc with a white centre hole and the label centred below it. Callers receive a
 * separate image on every access.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EntInstallation.Properties
{
    /// <summary>
    /// The installation-type pictures: a disc with the type written under it.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap cd_poc { get { return Disc("POC"); } }
        internal static Bitmap cd_production { get { return Disc("Production"); } }
        internal static Bitmap cd_upgrade { get { return Disc("Upgrade"); } }

        static Bitmap Disc(string label)
        {
            Bitmap image = new Bitmap(99, 94);
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(Brushes.LightSteelBlue, 14, 2, 70, 70);
                g.DrawEllipse(Pens.SteelBlue, 14, 2, 70, 70);
                g.FillEllipse(Brushes.White, 42, 30, 14, 14);
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                // The text band runs from y 76, just below the disc's bottom edge at 72, to the
                // bitmap's lower edge.
                g.DrawString(label, font, Brushes.Black, new RectangleF(0, 76, 99, 18), center);
            }
            return image;
        }
    }
}
