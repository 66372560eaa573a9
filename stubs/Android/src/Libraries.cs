// Stand-ins for the Android-only libraries the app uses: Xamarin.Essentials' Geolocation and Geocoding (the
// device's last fix and the addresses it was taught), and the signature pad views (strokes drawn through
// System.Drawing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public static class Geolocation
    {
        /// <summary>
        /// The fix from the last gps command is given whether or not location is on or permitted,
        /// whereas Xamarin.Essentials throws PermissionException without the location permission.
        /// </summary>
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Android.Device.LastFix);
    }

    public static class Geocoding
    {
        /// <summary>
        /// Only the exact addresses taught with the place command match, ignoring case, whereas
        /// Xamarin.Essentials asks the platform's geocoder.
        /// </summary>
        public static Task<IEnumerable<Location>> GetLocationsAsync(string address) =>
            Task.FromResult(Android.Device.Places.Where(p => string.Equals(p.Key, address, StringComparison.OrdinalIgnoreCase)).Select(p => p.Value));
    }
}

namespace Xamarin.Controls
{
    public enum SignatureImageFormat { Png, Jpeg }

    public class SignaturePadView : Android.Widget.RelativeLayout
    {
        readonly List<System.Drawing.PointF[]> strokes = new List<System.Drawing.PointF[]>();
        const int Width = 300, Height = 120;

        public SignaturePadView(Context context) : base(context) { }

        public bool IsBlank => strokes.Count == 0;
        public void Clear() => strokes.Clear();

        /// <summary>A stroke across the pad, a little different each time.</summary>
        internal void AddStroke()
        {
            float y = 20 + strokes.Count * 17 % 80;
            strokes.Add(new[] { new System.Drawing.PointF(20, y), new System.Drawing.PointF(120, y + 30), new System.Drawing.PointF(200, y - 10), new System.Drawing.PointF(280, y + 20) });
        }

        /// <summary>
        /// Both arguments are ignored, so the image is always 300 by 120, black strokes on white,
        /// even when the pad is blank.
        /// </summary>
        public Bitmap GetImage(bool shouldCrop = true, bool keepAspectRatio = true) => Draw(Color.Black, Color.White);

        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, Color strokeColor, Color fillColor, bool shouldCrop = true, bool keepAspectRatio = true)
        {
            if (IsBlank) return Task.FromResult<Stream>(null);
            var stream = new MemoryStream();
            Draw(strokeColor, fillColor).Compress(format == SignatureImageFormat.Jpeg ? Bitmap.CompressFormat.Jpeg : Bitmap.CompressFormat.Png, 100, stream);
            stream.Position = 0;
            return Task.FromResult<Stream>(stream);
        }

        Bitmap Draw(Color strokeColor, Color fillColor)
        {
            var image = new System.Drawing.Bitmap(Width, Height);
            using (var graphics = System.Drawing.Graphics.FromImage(image))
            using (var pen = new System.Drawing.Pen(strokeColor.ToDrawing(), 3))
            {
                graphics.Clear(fillColor.ToDrawing());
                foreach (var stroke in strokes) graphics.DrawLines(pen, stroke);
            }
            return new Bitmap(image);
        }
    }
}

namespace SignaturePad
{
    public class SignaturePadView : Xamarin.Controls.SignaturePadView
    {
        public SignaturePadView(Context context) : base(context) { }
    }
}
