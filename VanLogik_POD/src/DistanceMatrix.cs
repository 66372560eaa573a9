/*
 * Fetches Google Maps Distance Matrix data for one origin and one destination, with
 * units=imperial, and deserializes the JSON reply into DistanceMatrixObject. The reply has a list
 * of rows, each holding Elements that carry distance, duration and a status.
 */
using System.Collections.Generic;

namespace VanLogik_POD
{
    public class DistanceMatrix
    {
        private readonly string API_KEY = "YOUR_GOOGLE_MAPS_API_KEY";
        public DistanceMatrix() { }

        /// <summary>
        /// Runs synchronously on the calling thread. A failed request throws out of DownloadString,
        /// and it is not caught here.
        /// </summary>
        public DistanceMatrixObject GetDistanceMatrix(string sourceAddress, string destAddress)
        {
            string url = "https://maps.googleapis.com/maps/api/distancematrix/json?units=imperial&origins=" + sourceAddress + "&destinations=" + destAddress + "&key=" + API_KEY;
            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                string distancematrix_json = wc.DownloadString(url);
                // Json.NET matches JSON fields to property names, so the lowercase snake_case
                // properties pick up the reply's fields directly. Fields missing from the reply
                // stay null or 0.
                DistanceMatrixObject deserialized_object = Newtonsoft.Json.JsonConvert.DeserializeObject<DistanceMatrixObject>(distancematrix_json);
                return deserialized_object;
            }
        }
    }

    public class Distance
    {
        public string text { get; set; }
        public int value { get; set; }
    }

    public class Duration
    {
        public string text { get; set; }
        public int value { get; set; }
    }

    public class Element
    {
        public Distance distance { get; set; }
        public Duration duration { get; set; }
        public string status { get; set; }
    }

    public class Row
    {
        public List<Element> elements { get; set; }
    }

    public class DistanceMatrixObject
    {
        public List<string> destination_addresses { get; set; }

        public List<string> origin_addresses { get; set; }

        public List<Row> rows { get; set; }

        public string status { get; set; }
    }
}
