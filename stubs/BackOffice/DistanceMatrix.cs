// Stand-in for the maps distance-matrix service: distance and driving time worked out from the two
// coordinates ("LAT,LNG"), in the JSON shape that the app's DistanceMatrixObject reads.
using System;
using System.Globalization;
using System.IO;

namespace BackOffice
{
    public static class DistanceMatrix
    {
        const double AverageMph = 30;

        public static string Answer(string origin, string destination, TextWriter log)
        {
            double[] from = Parse(origin), to = Parse(destination);
            // Unlike the maps service, which measures the road route and its driving time, this
            // stub takes the straight great-circle miles at a flat 30 mph, and each of origin and
            // destination must be one "LAT,LNG" pair, not an address or a list.
            double miles = Miles(from[0], from[1], to[0], to[1]);
            int seconds = (int)Math.Round(miles / AverageMph * 3600);
            string duration = Duration(seconds);
            log.WriteLine("distancematrix " + origin + " -> " + destination + ": " + miles.ToString("0.0", CultureInfo.InvariantCulture) + " mi, " + duration);
            return "{\"destination_addresses\":[\"" + destination + "\"],\"origin_addresses\":[\"" + origin + "\"],\"rows\":[{\"elements\":[{"
                + "\"distance\":{\"text\":\"" + miles.ToString("0.0", CultureInfo.InvariantCulture) + " mi\",\"value\":" + (int)Math.Round(miles * 1609.344) + "},"
                + "\"duration\":{\"text\":\"" + duration + "\",\"value\":" + seconds + "},\"status\":\"OK\"}]}],\"status\":\"OK\"}";
        }

        static double[] Parse(string point) =>
            Array.ConvertAll(point.Split(','), p => double.Parse(p, CultureInfo.InvariantCulture));

        /// <summary>Great-circle distance in miles.</summary>
        static double Miles(double lat1, double lng1, double lat2, double lng2)
        {
            double rad = Math.PI / 180;
            double a = Math.Pow(Math.Sin((lat2 - lat1) * rad / 2), 2)
                + Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Pow(Math.Sin((lng2 - lng1) * rad / 2), 2);
            return 3958.8 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>As the service writes durations: "1 min", "12 mins", "1 hour 5 mins", "2 hours".</summary>
        public static string Duration(int seconds)
        {
            int minutes = Math.Max(1, (int)Math.Round(seconds / 60.0));
            int hours = minutes / 60;
            minutes %= 60;
            string text = hours == 0 ? "" : hours + (hours == 1 ? " hour" : " hours");
            if (minutes > 0) text += (text.Length > 0 ? " " : "") + minutes + (minutes == 1 ? " min" : " mins");
            return text;
        }
    }
}
