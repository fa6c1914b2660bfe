// Stand-in for an accounting-capable device (outside hardware): a SOAP 1.1 responder on 127.0.0.1 for the
// authentication, account management and device setting services the account controller calls. It keeps
// its users and login sessions, its accounting configuration, its accounts with their limits and counters,
// and its open account enumerations; account calls need a logged-in session's token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Fenvevo.Core.Services.Soap;
using Fenvevo.Core.Services.Soap.AuthenticationAuthorization.FiLogin2;
using Fenvevo.Core.Services.Soap.DeviceSettingManagement.AccountingManagement;
using Settings = Fenvevo.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace FenvevoAccountDevice
{
    public class AccountDeviceStandIn : IDisposable
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, string> users = new Dictionary<string, string>();
        private readonly HashSet<string> sessions = new HashSet<string>();
        private readonly List<ACCOUNT_INFORMATION_ENTRY> accounts = new List<ACCOUNT_INFORMATION_ENTRY>();
        private readonly Dictionary<string, Dictionary<COUNTER_KIND_TYPE, ulong>> counters = new Dictionary<string, Dictionary<COUNTER_KIND_TYPE, ulong>>();
        private readonly Dictionary<string, Queue<ACCOUNT_INFORMATION_ENTRY>> enumerations = new Dictionary<string, Queue<ACCOUNT_INFORMATION_ENTRY>>();
        private readonly Dictionary<string, int> enumerationSizes = new Dictionary<string, int>();
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread worker;
        private ACCOUNT_MANAGEMENT_ENTRY configuration;
        private Settings.JOB_ACCOUNTING_MODE_TYPE jobAccountingMode = Settings.JOB_ACCOUNTING_MODE_TYPE.ON_DEVICE;

        public int MaxAccounts { get; set; } = 100;
        public Uri Address { get; private set; }

        /// <summary>Starts listening on 127.0.0.1; port 0 takes a free one.</summary>
        public AccountDeviceStandIn(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = new Uri("http://127.0.0.1:" + port + "/");
            configuration = new ACCOUNT_MANAGEMENT_ENTRY
            {
                account_mode = ON_OFF_TYPE.ON,
                print_counter_mode = PRINT_COUNTER_MODE_TYPE.SPLIT,
                print_counter_modeSpecified = true,
                limit_sheet_over_cancel = LIMIT_SHEET_OVER_CANCEL_TYPE.ON_JOB_CANCEL,
                unknown_code_print_permission = ON_OFF_TYPE.ON,
                media_counter_setting = new[]
                {
                    new ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY { kind = COUNTER_KIND_TYPE.PRINT_MEDIA1, paper_size = ACCOUNT_PAPER_SIZE_TYPE.A4, paper_type = ACCOUNT_MEDIA_TYPE.Plain, paper_typeSpecified = true },
                    new ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY { kind = COUNTER_KIND_TYPE.PRINT_MEDIA2, paper_size = ACCOUNT_PAPER_SIZE_TYPE.A3, paper_type = ACCOUNT_MEDIA_TYPE.Recycled, paper_typeSpecified = true },
                    new ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY { kind = COUNTER_KIND_TYPE.PRINT_MEDIA3, paper_size = ACCOUNT_PAPER_SIZE_TYPE.Letter, paper_type = ACCOUNT_MEDIA_TYPE.CUSTOM1, paper_typeSpecified = true },
                },
            };
            listener.Prefixes.Add(Address.ToString());
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public void AddUser(string name, string password)
        {
            lock (sync) users[name] = password;
        }

        /// <summary>Counts pages on the account, as a job on the device would.</summary>
        public void CountPages(string code, COUNTER_KIND_TYPE kind, ulong pages)
        {
            lock (sync)
            {
                Dictionary<COUNTER_KIND_TYPE, ulong> c = counters[code];
                ulong count;
                c.TryGetValue(kind, out count);
                c[kind] = count + pages;
            }
        }

        public int SessionCount { get { lock (sync) return sessions.Count; } }

        public List<string> AccountCodes { get { lock (sync) return accounts.Select(a => a.group.code).ToList(); } }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
                try { Answer(context); }
                catch (Exception ex) { Console.Error.WriteLine(ex); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string envelope;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) envelope = reader.ReadToEnd();
            string reply;
            int status = 200;
            try
            {
                string name = SoapClient.GetBodyName(envelope);
                Type type = typeof(SoapClient).Assembly.GetTypes().First(t => t.Name == name && t.Namespace.StartsWith("Fenvevo.Core.Services.Soap"));
                string token;
                object request = SoapClient.ReadEnvelope(envelope, type, out token);
                object response;
                lock (sync)
                {
                    response = Dispatch(context.Request.Url.AbsolutePath.Trim('/'), request, token);
                }
                reply = SoapClient.WriteEnvelope(null, response);
            }
            catch (Exception e)
            {
                status = 500;
                reply = "<soap:Envelope xmlns:soap=\"" + SoapClient.SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                    + System.Security.SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object Dispatch(string service, object request, string token)
        {
            if (service == "authentication")
            {
                if (request is loginRequest login)
                {
                    string password;
                    if (login.user_name == null || !users.TryGetValue(login.user_name, out password) || password != login.password)
                    {
                        return new loginResponse { result = LOGIN_RESULT_TYPE.FAILED };
                    }
                    string session = Guid.NewGuid().ToString("N");
                    sessions.Add(session);
                    return new loginResponse { result = LOGIN_RESULT_TYPE.SUCCESS, user_token = session };
                }
                if (request is logoutRequest logout)
                {
                    return new logoutResponse { result = sessions.Remove(logout.user_token ?? string.Empty) ? LOGIN_RESULT_TYPE.SUCCESS : LOGIN_RESULT_TYPE.FAILED };
                }
            }
            if (token == null || !sessions.Contains(token))
            {
                throw new InvalidOperationException("Not logged in.");
            }
            if (service == "device_setting")
            {
                if (request is Settings.get_system_settingRequest)
                {
                    return new Settings.get_system_settingResponse
                    {
                        result = Settings.RESULT_CODE_TYPE.NORMAL,
                        information = new Settings.SYSTEM_SETTING_ENTRY { job_accounting_setting = new Settings.JOB_ACCOUNTING_SETTING_ENTRY { mode = jobAccountingMode, modeSpecified = true } }
                    };
                }
                if (request is Settings.set_system_settingRequest set)
                {
                    if (set.information != null && set.information.job_accounting_setting != null && set.information.job_accounting_setting.modeSpecified)
                    {
                        jobAccountingMode = set.information.job_accounting_setting.mode;
                    }
                    return new Settings.set_system_settingResponse { result = Settings.RESULT_CODE_TYPE.NORMAL };
                }
            }
            if (service != "account_management")
            {
                throw new InvalidOperationException("Unknown service " + service);
            }
            switch (request)
            {
                case get_account_configurationRequest _:
                    return new get_account_configurationResponse { result = RESULT_CODE_TYPE.NORMAL, account_management = configuration };
                case set_account_configurationRequest set:
                    if (set.account_management == null) return new set_account_configurationResponse { result = RESULT_CODE_TYPE.ERROR };
                    configuration = set.account_management;
                    return new set_account_configurationResponse { result = RESULT_CODE_TYPE.NORMAL };
                case add_account_informationRequest add:
                    foreach (ACCOUNT_INFORMATION_ENTRY entry in add.account_information ?? new ACCOUNT_INFORMATION_ENTRY[0])
                    {
                        if (entry.group == null || string.IsNullOrEmpty(entry.group.code) || Find(entry.group.code) != null)
                            return new add_account_informationResponse { result = RESULT_CODE_TYPE.ACCOUNT_ADD_FAIL };
                        if (accounts.Count >= MaxAccounts)
                            return new add_account_informationResponse { result = RESULT_CODE_TYPE.MAX_ACCOUNT };
                        accounts.Add(entry);
                        counters[entry.group.code] = new Dictionary<COUNTER_KIND_TYPE, ulong>();
                    }
                    return new add_account_informationResponse { result = RESULT_CODE_TYPE.NORMAL };
                case update_account_informationRequest update:
                    foreach (ACCOUNT_INFORMATION_ENTRY entry in update.account_information ?? new ACCOUNT_INFORMATION_ENTRY[0])
                    {
                        int index = entry.group == null ? -1 : accounts.FindIndex(a => a.group.code == entry.group.code);
                        if (index < 0) return new update_account_informationResponse { result = RESULT_CODE_TYPE.NOSUCH_ACCOUNT };
                        accounts[index] = entry;
                    }
                    return new update_account_informationResponse { result = RESULT_CODE_TYPE.NORMAL };
                case delete_account_informationRequest delete:
                    foreach (string code in delete.code ?? new string[0])
                    {
                        if (Find(code) == null) return new delete_account_informationResponse { result = RESULT_CODE_TYPE.NOSUCH_ACCOUNT };
                        accounts.Remove(Find(code));
                        counters.Remove(code);
                    }
                    return new delete_account_informationResponse { result = RESULT_CODE_TYPE.NORMAL };
                case delete_all_account_informationRequest _:
                    accounts.RemoveAll(a => a.group.code != "OTHER");
                    foreach (string code in counters.Keys.Where(c => c != "OTHER").ToList()) counters.Remove(code);
                    return new delete_all_account_informationResponse { result = RESULT_CODE_TYPE.NORMAL };
                case clear_all_counterRequest _:
                    foreach (Dictionary<COUNTER_KIND_TYPE, ulong> c in counters.Values) c.Clear();
                    return new clear_all_counterResponse { result = RESULT_CODE_TYPE.NORMAL };
                case clear_counterRequest clear:
                    if (!counters.ContainsKey(clear.code ?? string.Empty)) return new clear_counterResponse { result = RESULT_CODE_TYPE.NOSUCH_ACCOUNT };
                    counters[clear.code].Clear();
                    return new clear_counterResponse { result = RESULT_CODE_TYPE.NORMAL };
                case get_counterRequest get:
                    if (!counters.ContainsKey(get.code ?? string.Empty)) return new get_counterResponse { result = RESULT_CODE_TYPE.NOSUCH_ACCOUNT };
                    return new get_counterResponse
                    {
                        result = RESULT_CODE_TYPE.NORMAL,
                        counter = Enum.GetValues(typeof(COUNTER_KIND_TYPE)).Cast<COUNTER_KIND_TYPE>()
                            .Select(k => new COUNTER_ENTRY { kind = k, count = counters[get.code].TryGetValue(k, out ulong n) ? n : 0 }).ToArray()
                    };
                case search_account_information_by_codeRequest search:
                    ACCOUNT_INFORMATION_ENTRY found = Find(search.code);
                    return new search_account_information_by_codeResponse { result = found == null ? RESULT_CODE_TYPE.NOSUCH_ACCOUNT : RESULT_CODE_TYPE.NORMAL, account_information = found };
                case create_account_information_enumerationRequest create:
                    if (create.number <= 0) return new create_account_information_enumerationResponse { result = RESULT_CODE_TYPE.ERROR };
                    string id = Guid.NewGuid().ToString("N");
                    enumerations[id] = new Queue<ACCOUNT_INFORMATION_ENTRY>(accounts);
                    enumerationSizes[id] = create.number;
                    return new create_account_information_enumerationResponse { result = RESULT_CODE_TYPE.NORMAL, enumeration = id };
                case get_account_information_listRequest list:
                    Queue<ACCOUNT_INFORMATION_ENTRY> queue;
                    if (list.enumeration == null || !enumerations.TryGetValue(list.enumeration, out queue)) return new get_account_information_listResponse { result = RESULT_CODE_TYPE.ERROR };
                    List<ACCOUNT_INFORMATION_ENTRY> chunk = new List<ACCOUNT_INFORMATION_ENTRY>();
                    while (queue.Count > 0 && chunk.Count < enumerationSizes[list.enumeration]) chunk.Add(queue.Dequeue());
                    return new get_account_information_listResponse { result = queue.Count == 0 ? RESULT_CODE_TYPE.ENUM_END : RESULT_CODE_TYPE.NORMAL, account_information = chunk.ToArray() };
                case destroy_account_information_enumerationRequest destroy:
                    bool known = destroy.enumeration != null && enumerations.Remove(destroy.enumeration);
                    return new destroy_account_information_enumerationResponse { result = known ? RESULT_CODE_TYPE.NORMAL : RESULT_CODE_TYPE.ERROR };
            }
            throw new InvalidOperationException("Unknown operation " + request.GetType().Name);
        }

        private ACCOUNT_INFORMATION_ENTRY Find(string code)
        {
            return accounts.FirstOrDefault(a => a.group.code == code);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
