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
                // WebP is written as PNG here, whereas Android encodes WebP.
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

        /// <summary>A drawable of the app's resources; null for an id that names none.</summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            string file = Layouts.DrawableFile(id);
            if (file == null) return null;
            using (var stream = File.OpenRead(file)) return DecodeStream(stream);
        }
    }

    public struct Color
    {
        readonly int argb;
        Color(int argb) { this.argb = argb; }

        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(unchecked((int)0xffffffff));

        /// <summary>"#rrggbb" or "#aarrggbb".</summary>
        public static Color ParseColor(string colorString)
        {
            // Only hex strings parse here, and a name such as "red" throws FormatException,
            // whereas Android's parseColor accepts some color names.
            uint value = System.Convert.ToUInt32(colorString.Substring(1), 16);
            return new Color(unchecked((int)(colorString.Length == 7 ? 0xff000000 | value : value)));
        }

        internal System.Drawing.Color ToDrawing() => System.Drawing.Color.FromArgb(argb);
        public override string ToString() => "#" + (argb & 0xffffff).ToString("x6");
    }
}
