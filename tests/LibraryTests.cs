/*
 * Tests the serialisation, image and preference helpers on their own, without a back office. XML
 * round-trips through a string and through a temp file, and a document with an inline DTD is
 * refused. A local image loads with its size, or gives null when absent. A saved host and HTTPS
 * flag are read back into the static settings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using WeldaVo;
using WeldaVo.Lanvelio;
using Xunit;

namespace Tests
{
    public class DataOpsTests
    {
        [Fact]
        public void LanvelioTypeRoundTripsThroughTextAndFile()
        {
            var driver = new VanLogikDriverItem { DriverMN = 7, FirstName = "Ann", SurName = "Lee", IsAppUpdateAllowed = true };

            string xml = DataOps.ToXML(driver);
            var fromText = (VanLogikDriverItem)DataOps.FromXML(new MemoryStream(Encoding.UTF8.GetBytes(xml)), typeof(VanLogikDriverItem));
            Assert.Equal("Lee", fromText.SurName);
            Assert.True(fromText.IsAppUpdateAllowed);

            string file = Path.GetTempFileName();
            Assert.True(DataOps.ToXML(driver, file));
            var fromFile = (VanLogikDriverItem)DataOps.FromXML(file, typeof(VanLogikDriverItem));
            Assert.Equal(7, fromFile.DriverMN);
            // A path beneath an existing file cannot be created, so the write reports false
            // instead of throwing.
            Assert.False(DataOps.ToXML(driver, Path.Combine(file, "no", "folder.xml")));
        }

        [Fact]
        public void DocumentWithDtdIsRefused()
        {
            // The internal entity makes the DTD matter; the refusal surfaces as the serializer's
            // InvalidOperationException wrapping the reader's XmlException.
            string xml = "<?xml version=\"1.0\"?><!DOCTYPE x [<!ENTITY e \"boom\">]><VanLogikDriverItem><FirstName>&e;</FirstName></VanLogikDriverItem>";
            var refused = Assert.Throws<InvalidOperationException>(() => DataOps.FromXML(new MemoryStream(Encoding.UTF8.GetBytes(xml)), typeof(VanLogikDriverItem)));
            Assert.IsType<XmlException>(refused.InnerException);
        }

        [Fact]
        public void LocalImageLoadsAPictureAndGivesNullForAMissingFile()
        {
            // A fresh GUID name in the temp folder makes sure the file does not exist.
            Assert.Null(DataOps.LoadLocalImage(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png")));

            string file = Path.GetTempFileName();
            using (var picture = new System.Drawing.Bitmap(3, 2))
                picture.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            var bitmap = DataOps.LoadLocalImage(file);
            Assert.Equal(3, bitmap.Width);
            Assert.Equal(2, bitmap.Height);
        }
    }

    public class AppPreferencesTests
    {
        [Fact]
        public void HostAndHttpsAreSavedAndReadBackIntoStaticVariables()
        {
            // A new data folder per run means nothing is saved yet, so the first read gives an
            // empty string.
            Android.Device.DataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var context = Android.App.Application.Context;
            Assert.Equal("", new AppPreferences(context).getHostIP());

            new AppPreferences(context).saveHostIP("backoffice:8080", true);
            // The statics are cleared after saving, so the checks below show getHostIP reloads
            // them from storage rather than leaving the values set by the save.
            StaticVariables.hostIP = "";
            StaticVariables.IsHttps = false;

            Assert.Equal("backoffice:8080", new AppPreferences(context).getHostIP());
            Assert.Equal("backoffice:8080", StaticVariables.hostIP);
            Assert.True(StaticVariables.IsHttps);
        }
    }
}
