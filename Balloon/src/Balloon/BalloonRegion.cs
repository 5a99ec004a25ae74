/*
 * Groups two Region objects and one GraphicsPath into a single mutable holder. The constructor
 * sets all three, and each property can replace its own one later.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Balloon
{
    public class BalloonRegion
    {
        private Region outerRegion;
        private Region aRegion;
        private GraphicsPath iPath;

        /// <summary>
        /// Stores the given references without copying or checking them, so null arguments are kept
        /// as they are.
        /// </summary>
        public BalloonRegion(Region outerRegion, Region aRegion, GraphicsPath iPath)
        {
            this.outerRegion = outerRegion;
            this.aRegion = aRegion;
            this.iPath = iPath;
        }

        public Region OuterRegion
        {
            get { return outerRegion; }
            set { outerRegion = value; }
        }

        public Region ARegion
        {
            get { return aRegion; }
            set { aRegion = value; }
        }

        public GraphicsPath IPath
        {
            get { return iPath; }
            set { iPath = value; }
        }

    }

}
