// Stand-in for Mono.Android's Android.Graphics: bitmaps decoded and compressed through System.Drawing.
using System.IO;
using Imaging = System.Drawing.Imaging;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        public enum CompressFormat { Jpeg, Png, Webp }

        internal readonly System.Drawing.Bitmap Image;
        internal Bitmap(System.Drawing.Bitmap image) { Image = image; }

        public int Width => Image.Width;
        public int Height => Image.Height;

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Jpeg)
            {
                var codec = System.Array.Find(Imaging.ImageCodecInfo.GetImageEncoders(), c => c.FormatID == Imaging.ImageFormat.Jpeg.Guid);
                var parameters = new Imaging.EncoderParameters(1);
                parameters.Param[0] = new Imaging.EncoderParameter(Imaging.Encoder.Quality, (long)quality);
                Image.Save(stream, codec, parameters);
            }
            else
            {
                Image.Save(stream, Imaging.ImageFormat.Png);
            }
            return true;
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Null when the data is not a picture, as Android gives.</summary>
        public static Bitmap DecodeStream(Stream stream)
        {
            try
            {
                var copy = new MemoryStream();
                stream.CopyTo(copy);
                copy.Position = 0;
                using (var decoded = new System.Drawing.Bitmap(copy))
                    return new Bitmap(new System.Drawing.Bitmap(decoded));
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) =>
            DecodeStream(new MemoryStream(data, offset, length));
    }
}
