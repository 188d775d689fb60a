// Stand-in for the Silverlight runtime's images (System.Windows.Media, .Imaging): a BitmapImage
// reads its PNG from the application's embedded resources for its pixel size; nothing is drawn.
using System.IO;

namespace System.Windows.Media
{
    public class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapSource : ImageSource
    {
        private int pixelWidth;
        private int pixelHeight;

        /// <summary>
        /// The size stands in a PNG's header, big-endian at bytes 16 and 20.
        /// </summary>
        internal BitmapSource(Stream png)
        {
            byte[] header = new byte[24];
            using (png)
                png.ReadExactly(header);
            pixelWidth = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
            pixelHeight = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
        }

        public int PixelWidth { get { return pixelWidth; } }
        public int PixelHeight { get { return pixelHeight; } }
    }

    /// <summary>
    /// A relative uri names an embedded resource of the application's assembly.
    /// </summary>
    public class BitmapImage : BitmapSource
    {
        private Uri uriSource;

        public BitmapImage(Uri uriSource)
            : base(Application.Current.GetType().Assembly.GetManifestResourceStream(uriSource.OriginalString))
        {
            this.uriSource = uriSource;
        }

        public Uri UriSource { get { return uriSource; } }
    }
}
