// Stand-in for a SELLELOR device (outside hardware): a small SOAP 1.1 responder on 127.0.0.1 that answers the
// device web services the clients of 025 (authentication_authorization), 015 (sellelor_settings) and 009
// (panel_setting) call. It keeps its own users, login sessions and stored scans, and checks what it is sent.
// Mono's WCF client drops the namespace of the outer body element, so that element is matched by local name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace SellelorDevice
{
    public class DeviceStandIn : IDisposable
    {
        public const string AuthNs = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization";
        public const string SettingsNs = "http://www.jalrovikmita.com/ws/sellelor_settings";
        public const string PanelNs = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        class User { public string Password, Name, Email, AccessLevel; }

        readonly object sync = new object();
        readonly Dictionary<string, User> users = new Dictionary<string, User>();
        readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        readonly HashSet<string> storedImages = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly HttpListener listener = new HttpListener();
        readonly Thread worker;

        public string ModelName { get; }
        public string AuthenticationMethod { get; set; } = "LOCAL_AUTHENTICATION";
        public Uri Address { get; }

        /// <summary>Starts listening on 127.0.0.1; port 0 takes a free one.</summary>
        public DeviceStandIn(string modelName, int port = 0)
        {
            ModelName = modelName;
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = new Uri("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add(Address.ToString());
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public void AddUser(string userId, string password, string name, string email, string accessLevel)
        {
            lock (sync) users[userId] = new User { Password = password, Name = name, Email = email, AccessLevel = accessLevel };
        }

        /// <summary>A scan the device keeps; get_metadata answers for it.</summary>
        public void StoreImage(string fileName)
        {
            lock (sync) storedImages.Add(fileName);
        }

        public int SessionCount { get { lock (sync) return sessions.Count; } }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                try { Answer(context); }
                catch (Exception ex) { Console.Error.WriteLine(ex); }
            }
        }

        void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            using (Stream s = context.Request.InputStream) request.Load(s);
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            int slash = action.LastIndexOf('/');
            string ns = slash > 0 ? action.Substring(0, slash) : "";
            string operation = action.Substring(slash + 1);

            XmlNamespaceManager nsm = new XmlNamespaceManager(request.NameTable);
            nsm.AddNamespace("s", SoapNs);
            XmlElement body = request.SelectSingleNode("/s:Envelope/s:Body/*", nsm) as XmlElement;

            string reply;
            int status = 200;
            if (body == null || (body.NamespaceURI != "" && body.NamespaceURI != ns) || !body.LocalName.StartsWith(operation + "Request"))
            {
                status = 500;
                reply = Fault("The body does not match the action " + action);
            }
            else
            {
                string inner = Dispatch(ns, operation, body);
                if (inner == null)
                {
                    status = 500;
                    reply = Fault("Operation not supported: " + action);
                }
                else
                {
                    // The answer's outer element takes the namespace the request's outer element came in
                    // (none from Mono's client); its content is always in the service's namespace.
                    XmlDocument content = new XmlDocument();
                    content.LoadXml("<w xmlns=\"" + ns + "\">" + inner + "</w>");
                    XmlElement outer = content.CreateElement(operation + "Response", body.NamespaceURI);
                    while (content.DocumentElement.HasChildNodes) outer.AppendChild(content.DocumentElement.FirstChild);
                    reply = Envelope(outer.OuterXml);
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        string Dispatch(string ns, string operation, XmlElement body)
        {
            bool auth = ns == AuthNs || ns == SettingsNs;
            switch (operation)
            {
                case "get_service_information":
                    if (!auth && ns != PanelNs) return null;
                    return El("result", "SUCCESS") + El("information", ns.Substring(ns.LastIndexOf('/') + 1))
                        + El("version", "1.0") + El("release_date", "2020-01-01") + El("model_name", ModelName);
                case "login_system": return auth ? Login(Text(body, ns, "userid"), Text(body, ns, "password"), Text(body, ns, "authentication_method")) : null;
                case "logout_system": return auth ? Logout(Text(body, ns, "token")) : null;
                case "get_authentication_status": return auth ? El("authentication_method", AuthenticationMethod) + El("result", "SUCCESS") : null;
                case "get_user_information": return auth ? UserInformation(Text(body, ns, "token")) : null;
                case "get_metadata": return ns == SettingsNs ? Metadata(Text(body, ns, "image_file_name")) : null;
                default: return null;
            }
        }

        string Login(string userId, string password, string method)
        {
            if (method != AuthenticationMethod)
                return El("result", "INVALID_AUTHENTICATION_TYPE_ERROR");
            lock (sync)
            {
                User user;
                if (userId == null || !users.TryGetValue(userId, out user) || user.Password != password)
                    return El("result", "INVALID_PASSWORD_OR_USERID_ERROR");
                string token = Guid.NewGuid().ToString("N").ToUpperInvariant();
                sessions[token] = userId;
                return "<usertoken>" + El("encode", "HEX") + El("token", token) + "</usertoken>" + El("result", "SUCCESS");
            }
        }

        string Logout(string token)
        {
            lock (sync)
                return El("result", token != null && sessions.Remove(token) ? "SUCCESS" : "INVALID_TOKEN_ERROR");
        }

        string UserInformation(string token)
        {
            lock (sync)
            {
                string userId;
                if (token == null || !sessions.TryGetValue(token, out userId))
                    return El("result", "INVALID_TOKEN_ERROR");
                User user = users[userId];
                StringBuilder job = new StringBuilder();
                foreach (string item in new[] { "print_restriction_black_and_white", "print_restriction_full_color",
                    "copy_restriction_black_and_white", "copy_restriction_single_color", "copy_restriction_full_color",
                    "send_restriction", "fax_send_restriction", "storing_restriction_in_box", "storing_restriction_in_memory" })
                    job.Append(El(item, "PERMIT"));
                return "<user_information>" + El("access_level", user.AccessLevel) + El("user_name", user.Name)
                    + El("email_address", user.Email) + "<job_authorization>" + job + "</job_authorization></user_information>"
                    + El("result", "SUCCESS");
            }
        }

        string Metadata(string imageFileName)
        {
            lock (sync)
                return imageFileName != null && storedImages.Contains(imageFileName)
                    ? El("result", "SUCCESS") + "<metadata_information/>"
                    : El("result", "INFORMATION_NOT_FOUND_ERROR");
        }

        /// <summary>A field of the request: only an element in the service's namespace counts.</summary>
        static string Text(XmlElement parent, string ns, string localName)
        {
            XmlNodeList found = parent.GetElementsByTagName(localName, ns);
            return found.Count > 0 ? found[0].InnerText : null;
        }

        static string El(string name, string value)
        {
            return "<" + name + ">" + Escape(value) + "</" + name + ">";
        }

        static string Escape(string value)
        {
            return System.Security.SecurityElement.Escape(value ?? "");
        }

        static string Envelope(string body)
        {
            return "<s:Envelope xmlns:s=\"" + SoapNs + "\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        static string Fault(string message)
        {
            return Envelope("<s:Fault><faultcode>s:Client</faultcode><faultstring>" + Escape(message) + "</faultstring></s:Fault>");
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
