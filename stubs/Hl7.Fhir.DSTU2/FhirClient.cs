// Stand-in for the DSTU2 library's REST client: a transaction bundle is POSTed as FHIR XML to the
// endpoint given, and the server's answer is parsed back into a bundle.
using System.IO;
using System.Net;
using System.Text;
using Hl7.Fhir.Model;
using Hl7.Fhir.Serialization;

namespace Hl7.Fhir.Rest
{
    public class FhirClient
    {
        private readonly string endpoint;

        /// <summary>
        /// The stand-in never checks the server's FHIR version.
        /// </summary>
        public FhirClient(string endpoint, bool verifyFhirVersion)
        {
            this.endpoint = endpoint;
        }

        public Bundle Transaction(Bundle bundle)
        {
            byte[] body = Encoding.UTF8.GetBytes(FhirSerializer.SerializeResourceToXml(bundle, SummaryType.False));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(endpoint);
            request.Method = "POST";
            request.ContentType = "application/xml+fhir; charset=utf-8";
            request.Accept = "application/xml+fhir";
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return new FhirXmlParser().Parse<Bundle>(reader.ReadToEnd());
        }
    }
}
