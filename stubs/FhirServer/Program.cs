// Stand-in FHIR server (a FHIR server cannot be had here). It listens on 127.0.0.1 only, at the
// port given on its command line, and answers each transaction bundle POSTed to it with a
// transaction-response bundle: one entry per request entry, whose fullUrl is the server's base
// followed by the entry's request URL (a POST gets a new id appended).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Hl7.Fhir.Model;
using Hl7.Fhir.Serialization;

namespace FhirServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            HttpListener listener = Start(int.Parse(args[0]));
            Console.WriteLine("FHIR stand-in server on " + listener.Prefixes.First());
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening and serves requests on a background thread until the listener stops.
        /// </summary>
        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            string baseUrl = string.Format("http://127.0.0.1:{0}/", port);
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        Answer(listener.GetContext(), baseUrl);
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, string baseUrl)
        {
            string xml;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                xml = reader.ReadToEnd();

            Bundle answer = new Bundle { Type = Bundle.BundleType.TransactionResponse };
            int status = 200;
            try
            {
                Bundle request = new FhirXmlParser().Parse<Bundle>(xml);
                foreach (Bundle.EntryComponent entry in request.Entry)
                {
                    string url = baseUrl + entry.Request.Url;
                    if (entry.Request.Method == Bundle.HTTPVerb.POST)
                        url += "/" + Guid.NewGuid().ToString("N");
                    answer.Entry.Add(new Bundle.EntryComponent { FullUrl = url });
                }
            }
            catch (Exception)
            {
                status = 400;
            }

            byte[] body = Encoding.UTF8.GetBytes(FhirSerializer.SerializeResourceToXml(answer, SummaryType.False));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/xml+fhir; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
