// Stand-in for the workbench's SOAP proxy base: each call sends its request object, serialized with
// XmlSerializer, as the body of a SOAP 1.1 envelope and reads the response object from the answer's body.
// The session token goes in the SOAP header as <UserToken>.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Fenvevo.Core.Services.Soap
{
    public abstract class SoapClient
    {
        public const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>The service's address.</summary>
        public string Url { get; set; }

        /// <summary>Timeout of a call in milliseconds.</summary>
        public int Timeout { get; set; } = 100000;

        /// <summary>The login session's token, sent with every call.</summary>
        public string UserToken { get; set; }

        protected TResponse Invoke<TResponse>(object request)
        {
            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(Url);
            http.Method = "POST";
            http.ContentType = "text/xml; charset=utf-8";
            http.Timeout = Timeout;
            http.Headers.Add("SOAPAction", "\"" + request.GetType().Name + "\"");
            byte[] body = Encoding.UTF8.GetBytes(WriteEnvelope(UserToken, request));
            using (Stream stream = http.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            string answer;
            try
            {
                using (WebResponse response = http.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    answer = reader.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                if (e.Response == null) throw;
                using (StreamReader reader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                {
                    throw new WebException("SOAP fault: " + reader.ReadToEnd(), e);
                }
            }
            string token;
            return (TResponse)ReadEnvelope(answer, typeof(TResponse), out token);
        }

        /// <summary>A SOAP 1.1 envelope with the token header and the object as body.</summary>
        public static string WriteEnvelope(string userToken, object body)
        {
            StringBuilder text = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(text, settings))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteStartElement("soap", "Header", SoapNs);
                if (userToken != null)
                {
                    writer.WriteElementString("UserToken", userToken);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("soap", "Body", SoapNs);
                new XmlSerializer(body.GetType()).Serialize(writer, body);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        /// <summary>The body of a SOAP envelope as an object of the type, and the header's token.</summary>
        public static object ReadEnvelope(string envelope, Type bodyType, out string userToken)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(envelope);
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("soap", SoapNs);
            XmlNode token = document.SelectSingleNode("/soap:Envelope/soap:Header/UserToken", ns);
            userToken = token == null ? null : token.InnerText;
            XmlNode body = document.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            if (body.LocalName == "Fault")
            {
                throw new InvalidOperationException("SOAP fault: " + body.InnerText);
            }
            using (XmlNodeReader reader = new XmlNodeReader(body))
            {
                return new XmlSerializer(bodyType).Deserialize(reader);
            }
        }

        /// <summary>The local name of the body element: the operation's request type.</summary>
        public static string GetBodyName(string envelope)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(envelope);
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("soap", SoapNs);
            return document.SelectSingleNode("/soap:Envelope/soap:Body/*", ns).LocalName;
        }
    }
}
