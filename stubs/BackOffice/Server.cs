// Stand-in for the back office: a small working replacement of its SOAP service at
// /AndroidServices/Service.svc, of the PublishedAPK folder, and of the maps distance-matrix service.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using WeldaVo.Lanvelio;

namespace BackOffice
{
    public class Server : IDisposable
    {
        const string Tempuri = "http://tempuri.org/";
        const string SoapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";

        readonly HttpListener listener = new HttpListener();
        readonly string apkFolder;
        public readonly Operations Operations;
        public readonly int Port;
        public TextWriter Log = Console.Out;

        public Server(int port, string dataFile, string apkFolder)
        {
            Operations = new Operations(Records.Load(dataFile), line => Log.WriteLine(line));
            this.apkFolder = apkFolder;
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>A free loopback port, for a server started in-process.</summary>
        public static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (context.Request.HttpMethod == "POST" && path == "/AndroidServices/Service.svc")
                {
                    Soap(context);
                }
                else if (path.StartsWith("/AndroidServices/PublishedAPK/"))
                {
                    string file = Path.Combine(apkFolder, Path.GetFileName(path));
                    Log.WriteLine("PublishedAPK " + Path.GetFileName(path) + (File.Exists(file) ? "" : " (missing)"));
                    if (!File.Exists(file)) response.StatusCode = 404;
                    else Write(response, File.ReadAllBytes(file), "application/octet-stream");
                }
                else if (path == "/maps/api/distancematrix/json")
                {
                    var query = System.Web.HttpUtility.ParseQueryString(context.Request.Url.Query);
                    Write(response, Encoding.UTF8.GetBytes(DistanceMatrix.Answer(query["origins"], query["destinations"], Log)), "application/json");
                }
                else
                {
                    response.StatusCode = 404;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine("error " + ex.GetBaseException().Message);
                // The failed call gets a bare 500 with no body here, where a WCF service answers a
                // failed operation with a SOAP fault envelope inside the 500 response.
                response.StatusCode = 500;
            }
            response.Close();
        }

        static void Write(HttpListenerResponse response, byte[] data, string type)
        {
            response.ContentType = type;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
        }

        void Soap(HttpListenerContext context)
        {
            var document = new XmlDocument();
            document.Load(context.Request.InputStream);
            var body = document.GetElementsByTagName("Body", SoapEnvelope)[0];
            var call = body.ChildNodes.OfType<XmlElement>().First();
            // The operation is picked from the local name of the body's first element; the
            // SOAPAction header, which a WCF service dispatches on by default, is not read at all.
            MethodInfo method = typeof(Service).GetMethod(call.LocalName);
            var (request, reply) = Mappings(method);

            object[] args;
            using (var reader = new XmlNodeReader(call))
                args = (object[])request.Deserialize(reader);
            var inputs = method.GetParameters().Where(p => !p.IsOut).ToArray();
            object[] values = Enumerable.Range(0, args.Length).Where(i => !IsSpecifiedFlag(inputs[i])).Select(i => args[i]).ToArray();

            Log.WriteLine(method.Name + string.Concat(values.Select(v => " " + Describe(v))));
            MethodInfo handler = typeof(Operations).GetMethod(method.Name);
            object result = handler.Invoke(Operations, values);

            object[] replyValues = method.ReturnType != typeof(void) ? new[] { result }
                : method.GetParameters().Any(p => p.IsOut) ? new[] { result, true } : new object[0];

            var output = new MemoryStream();
            using (var writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("s", "Envelope", SoapEnvelope);
                writer.WriteStartElement("s", "Body", SoapEnvelope);
                reply.Serialize(writer, replyValues);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            Write(context.Response, output.ToArray(), "text/xml; charset=utf-8");
        }

        /// <summary>The key values of a call's argument, for the line printed for it.</summary>
        static string Describe(object value)
        {
            switch (value)
            {
                case null: return "-";
                case DateTime date: return date.ToString("yyyy-MM-dd HH:mm");
                case VanLogikDropItem drop:
                    return "drop " + drop.ORMN + " status " + drop.DeliveryStatus + " accepted-by '" + drop.DeliveryAcceptedBy + "' sign "
                        + (drop.SignImage?.Length ?? 0) + " bytes reason '" + drop.FailedReason + "' notes '" + drop.FailedNotes + "' proof "
                        + (drop.ProofImage?.Length ?? 0) + " bytes entrance photos " + (drop.EntranceImages?.Count(i => i != null) ?? 0)
                        + string.Concat((drop.OrderLines ?? new VanLogikDropItemLine[0]).Where(l => l.Rejected).Select(l =>
                            " | line " + l.ODMN + " rejected " + l.RejectedQty + " left " + l.Qty + " '" + l.RejectedReason + "' photos " + (l.RejectedImages?.Count(i => i != null) ?? 0)));
                case VanLogikRouteItem route:
                    return "route " + route.DAMN + " assigned " + route.IsAssigned + " driver " + route.DriverID + " assigned-driver " + route.AssignedDriverID;
                case VanLogikMessageItem message: return "order " + message.OMORMN + " by '" + message.OMMessageBy + "': " + message.OMMessage;
                case SubmitVehicleCheckRequest check:
                    return "van " + check.VehicleCheck?.VC_VSMN + " driver " + check.VehicleCheck?.VC_DriverMN + " start " + check.VehicleCheck?.VC_IsStartCheck
                        + " inspected-by '" + check.VehicleCheck?.InspectedBy + "' results" + string.Concat((check.VanLogikCheckResultItems ?? new VanLogikCheckResultItem[0])
                            .Select(r => " " + r.VCD_VCLMN + "=" + (r.VCD_YN?.ToString() ?? r.VCD_Value) + (string.IsNullOrEmpty(r.VCD_ChekDescriptionNotes) ? "" : "('" + r.VCD_ChekDescriptionNotes + "')")))
                        + " signature " + (check.DriverSignature?.Length ?? 0) + " bytes";
                case VanLogikVanCheckItem check: return "van " + check.VCVSMN + " driver " + check.VCDriverMN + " signature " + (check.DriverSignature?.Length ?? 0) + " bytes";
                case EmailMessageDetails mail: return mail.ReceipentEmailAddress + " ETA " + mail.ETA;
                case TicketSalesOrderItem order: return "order " + order.OrderID;
                case TicketSalesOrderLineItem line: return "line " + line.LineID;
                case TicketSalesOrderLineItem[] lines: return "lines " + string.Join(",", lines.Select(l => l.LineID));
                default: return value.ToString();
            }
        }

        static bool IsSpecifiedFlag(ParameterInfo parameter) => parameter.IsDefined(typeof(XmlIgnoreAttribute));

        static readonly System.Collections.Generic.Dictionary<string, (XmlSerializer, XmlSerializer)> mappings =
            new System.Collections.Generic.Dictionary<string, (XmlSerializer, XmlSerializer)>();

        /// <summary>The request and response messages of an operation, read off the proxy's own method.</summary>
        static (XmlSerializer request, XmlSerializer reply) Mappings(MethodInfo method)
        {
            lock (mappings)
            {
                if (mappings.TryGetValue(method.Name, out var known)) return known;
                var importer = new XmlReflectionImporter();
                var inputs = method.GetParameters().Where(p => !p.IsOut)
                    .Select(p => Member(p.Name, p.ParameterType, p)).ToArray();
                var outputs = method.ReturnType != typeof(void)
                    ? new[] { Member(method.Name + "Result", method.ReturnType, method.ReturnTypeCustomAttributes) }
                    : method.GetParameters().Where(p => p.IsOut).Select(p => Member(p.Name, p.ParameterType.GetElementType(), p)).ToArray();
                // One serializer a call: two messages of the same members would share a key.
                return mappings[method.Name] = (
                    XmlSerializer.FromMappings(new XmlMapping[] { importer.ImportMembersMapping(method.Name, Tempuri, inputs, true) })[0],
                    XmlSerializer.FromMappings(new XmlMapping[] { importer.ImportMembersMapping(method.Name + "Response", Tempuri, outputs, true) })[0]);
            }
        }

        static XmlReflectionMember Member(string name, Type type, ICustomAttributeProvider attributes) =>
            new XmlReflectionMember { MemberName = name, MemberType = type, XmlAttributes = new XmlAttributes(attributes) };

        public void Dispose() => listener.Close();
    }
}
