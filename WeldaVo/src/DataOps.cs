/*
 * Converts objects to and from XML with XmlSerializer, either as an in-memory string or through a
 * file, and decodes image files from disk into Android bitmaps. All members are static and keep no
 * state between calls. Both read paths share one reader configuration.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Android.Graphics;




namespace WeldaVo
{
    public class DataOps
    {



        #region XML Serialization

        /// <summary>
        /// Serializes into a MemoryStream and turns the written bytes into a string using
        /// Encoding.Default.
        /// </summary>
        public static string ToXML(Object Item)
        {
            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(Item.GetType());
            serializer.Serialize(stream, Item);

            // GetBuffer returns the whole internal buffer, which can be longer than the data, so
            // the slice is cut to stream.Length.
            return ASCIIEncoding.Default.GetString(stream.GetBuffer(), 0, (int)stream.Length);
        }

        /// <summary>
        /// Writes the XML to filepath, creating or overwriting the file. Any exception from
        /// opening, serializing or writing is swallowed and reported only as false.
        /// </summary>
        public static bool ToXML(Object Item, string filepath)
        {
            try
            {
                using (var writer = new StreamWriter(filepath))
                { 
                    var serializer = new XmlSerializer(Item.GetType());
                    serializer.Serialize(writer, Item);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Input with a DTD makes the reader throw XmlException, and with no resolver external
        /// entities are not fetched.
        /// </summary>
        private static XmlReaderSettings SafeReaderSettings()
        {
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        }

        /// <summary>
        /// The caller owns Data. Disposing the XmlReader is expected to leave it open, since no
        /// CloseInput setting is given.
        /// </summary>
        public static Object FromXML(Stream Data, Type DataType)
        {
            XmlSerializer serializer = new XmlSerializer(DataType);
            using (var xmlReader = XmlReader.Create(Data, SafeReaderSettings()))
            {
                return serializer.Deserialize(xmlReader);
            }
        }

        public static Object FromXML(string filepath, Type DataType)
        {
            using (var reader = new StreamReader(filepath))
            using (var xmlReader = XmlReader.Create(reader, SafeReaderSettings()))
            {
                XmlSerializer serializer = new XmlSerializer(DataType);
                return serializer.Deserialize(xmlReader);
            }

        }

        #endregion

        #region Image Loading

        /// <summary>
        /// Returns null when the file does not exist, and also when BitmapFactory cannot decode its
        /// contents.
        /// </summary>
        public static Bitmap LoadLocalImage(string filepath)
        {
            if (System.IO.File.Exists(filepath))
            {
                // The stream is disposed after decoding, which is fine because the returned Bitmap
                // no longer depends on it.
                using (var fileStream = new FileStream(filepath, FileMode.Open))
                {
                    return BitmapFactory.DecodeStream(fileStream);
                }
            }
            else
            {
                return null;
            }
        }

        #endregion

    }
}
