using System;
using System.IO;
using WeldaVo;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The back office stand-in, started in-process on a free loopback port with the tests' own records.</summary>
    public sealed class TestBackOffice : IDisposable
    {
        public readonly BackOffice.Server Server;
        readonly StringWriter log = new StringWriter();
        public readonly string ApkFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public TestBackOffice()
        {
            Directory.CreateDirectory(ApkFolder);
            Server = new BackOffice.Server(BackOffice.Server.FreePort(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "backoffice.xml"), ApkFolder);
            Server.Log = TextWriter.Synchronized(log);
            StaticVariables.hostIP = "127.0.0.1:" + Server.Port;
            StaticVariables.IsHttps = false;
        }

        /// <summary>The lines the back office printed for the calls it served.</summary>
        public string Log => log.ToString();

        public void Dispose() => Server.Dispose();
    }
}
