/*
 * Unpacks seven integers from an array into a frame number, a rectangle and two scroll values. It
 * also reports which of these are set.
 */
using System.Windows;

namespace SilverlightControls
{
    public class AutoscrollZoomPanInfo
    {
        public int frame;
        public int x;
        public int y;
        public int width;
        public int height;
        public int sx;
        public int sy;

        /// <summary>
        /// Zoom/pan counts as present only when both sides are nonzero; width 640 with height 0
        /// gives false.
        /// </summary>
        public bool HasZoomPan { get { return width != 0 && height != 0; } }
        public bool HasAutoscroll { get { return sx != 0 || sy != 0; } }

        public Size Size
        {
            get { return new Size(width, height); }
        }
    
        /// <summary>
        /// Reads ii[0] through ii[6] in order. An array shorter than seven throws
        /// IndexOutOfRangeException, and extra entries are ignored.
        /// </summary>
        public AutoscrollZoomPanInfo(int[] ii)
        {
            int i = 0;
            frame = ii[i++];
            x = ii[i++];
            y = ii[i++];
            width = ii[i++];
            height = ii[i++];
            sx = ii[i++];
            sy = ii[i++];
        }
    }
}
