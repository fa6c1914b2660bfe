// Stand-in for the remote-host helper program (KmHostInst64.exe / KmHostInst32.exe) that the host controller
// (part 012) starts as "API <window> <pipe>" and drives over a named pipe with UTF-16 text commands.
// It serves the print spooler of this machine (localhost, 127.0.0.1, ::1 or its host name) from the state file
// KmHostInst.xml beside it: drivers, ports and printers are listed, looked up and removed there, and a driver
// named in an INF file is added (maker and version read from the INF). A printer marked busy="1" is not removed
// (9999, which the wizards report as busy). Other hosts
// do not answer (1722, RPC server unavailable). On Mono the pipe carries one length-prefixed message per
// command or reply, as the host controller's Win32Native sends them there.
// Replies: "<nResult> <nErrorCode> <info>", then for lists one record per message and "EOF".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace KmHostInst
{
    internal static class Program
    {
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_INVALID_PRINTER_NAME = 1801;
        private const int ERROR_UNKNOWN_PRINTER_DRIVER = 1797;
        private const int ERROR_PRINTER_DRIVER_IN_USE = 3001;
        private const int PRINTER_BUSY = 9999;
        private const int RPC_S_SERVER_UNAVAILABLE = 1722;

        private static readonly string StatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "KmHostInst.xml");
        private static Timer parentWatch;

        [DllImport("libc")]
        private static extern int getppid();

        private static int Main(string[] args)
        {
            if (args.Length < 3 || args[0] != "API")
            {
                Console.Error.WriteLine("usage: KmHostInst64 API <window> <pipe>");
                return 1;
            }
            // The helper lives as long as the program that started it: it ends on QUIT, or when that program has
            // gone (this process then gets another parent).
            int parent = getppid();
            parentWatch = new Timer(delegate
            {
                if (getppid() != parent)
                    Environment.Exit(0);
            }, null, 1000, 1000);

            NamedPipeServerStream next = new NamedPipeServerStream(args[2], PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
            while (true)
            {
                NamedPipeServerStream current = next;
                current.WaitForConnection();
                // The next instance waits before this one closes, so the controller's next connection finds the pipe.
                next = new NamedPipeServerStream(args[2], PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                using (NamedPipeServerStream pipe = current)
                {
                    while (true)
                    {
                        string command = ReadMessage(pipe);
                        if (command == null || command == "ENDINSTANCE")
                            break;
                        if (command == "QUIT")
                            return 0;
                        foreach (string reply in Handle(command))
                            WriteMessage(pipe, reply);
                    }
                }
            }
        }

        private static string ReadMessage(Stream pipe)
        {
            byte[] length = ReadExactly(pipe, 4);
            if (length == null)
                return null;
            byte[] data = ReadExactly(pipe, BitConverter.ToInt32(length, 0));
            return data == null ? null : Encoding.Unicode.GetString(data).TrimEnd('\0');
        }

        private static void WriteMessage(Stream pipe, string text)
        {
            byte[] data = Encoding.Unicode.GetBytes(text + "\0");
            pipe.Write(BitConverter.GetBytes(data.Length), 0, 4);
            pipe.Write(data, 0, data.Length);
            pipe.Flush();
        }

        private static byte[] ReadExactly(Stream stream, int size)
        {
            byte[] data = new byte[size];
            int read = 0;
            while (read < size)
            {
                int n = stream.Read(data, read, size - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return data;
        }

        /// <summary>Splits "VERB -k \"v\" -flag" into the verb and its switches.</summary>
        private static Dictionary<string, string> Parse(string command, out string verb)
        {
            List<string> tokens = new List<string>();
            StringBuilder token = new StringBuilder();
            bool quoted = false;
            foreach (char c in command + " ")
            {
                if (c == '"')
                    quoted = !quoted;
                else if (c == ' ' && !quoted)
                {
                    if (token.Length > 0)
                        tokens.Add(token.ToString());
                    token.Length = 0;
                }
                else
                    token.Append(c);
            }
            verb = tokens.Count > 0 ? tokens[0] : "";
            Dictionary<string, string> switches = new Dictionary<string, string>();
            for (int i = 1; i < tokens.Count; i++)
            {
                if (!tokens[i].StartsWith("-"))
                    continue;
                bool hasValue = i + 1 < tokens.Count && !tokens[i + 1].StartsWith("-");
                switches[tokens[i]] = hasValue ? tokens[++i].Replace("&#034;", "\"") : "";
            }
            return switches;
        }

        private static bool IsThisMachine(string host)
        {
            if (host == null)
                return true;
            host = host.TrimStart('\\');
            return host == "127.0.0.1" || host == "::1" || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<string> Handle(string command)
        {
            string verb;
            Dictionary<string, string> sw = Parse(command, out verb);
            string remote;
            sw.TryGetValue("-r", out remote);
            if (!IsThisMachine(remote))
                return new[] { "0 " + RPC_S_SERVER_UNAVAILABLE + " " };

            XDocument state = XDocument.Load(StatePath);
            XElement spooler = state.Root;
            string name;
            switch (verb)
            {
                case "CHECKRPC":
                case "STARTSVCTEST":
                    return new[] { "1 0 " };
                case "ENUMDRIVERS":
                    {
                        string env;
                        sw.TryGetValue("-env", out env);
                        return List(spooler.Elements("Driver").Where(d => string.IsNullOrEmpty(env) || (string)d.Attribute("environment") == env)
                            .Select(d => string.Join(",", Q(d, "environment"), Q(d, "name"), A(d, "name"), Q(d, "manufacturer"), "",
                                A(d, "inf"), A(d, "version"), A(d, "dataFile"), Q(d, "hardwareId"), Q(d, "displayVersion"))));
                    }
                case "ENUMDEVICES":
                    return List(spooler.Elements("Printer").Select(p => string.Join(",", Q(p, "name"), Q(p, "driver"), A(p, "port"),
                        Q(Find(spooler, "Driver", A(p, "driver")), "manufacturer"), "", A(p, "location"), A(p, "default"), A(p, "share"),
                        "", "", "", Q(Find(spooler, "Port", A(p, "port")), "address"))));
                case "ENUMPORTS":
                    return List(spooler.Elements("Port").Select(p => string.Join(",", Q(p, "name"), Q(p, "monitor"), Q(p, "description"), Q(p, "address"))));
                case "GETPRNINFO":
                    {
                        XElement printer = Find(spooler, "Printer", sw.TryGetValue("-p", out name) ? name : "");
                        if (printer == null)
                            return new[] { "0 " + ERROR_INVALID_PRINTER_NAME + " " };
                        string share = A(printer, "share");
                        return new[] { "1 0 [" + string.Join(",", Q(printer, "name"), Q(printer, "driver"), Q(printer, "port"), share.Length > 0 ? "1" : "0",
                            Q(printer, "share"), A(printer, "default"), "\"" + A(printer, "comment").Replace(",", "&#44;") + "\"") + "]" };
                    }
                case "ISPLUGON":
                    {
                        XElement printer = Find(spooler, "Printer", sw.TryGetValue("-p", out name) ? name : "");
                        if (printer == null)
                            return new[] { "0 " + ERROR_INVALID_PRINTER_NAME + " " };
                        string module;
                        sw.TryGetValue("-m", out module);
                        bool on = !string.IsNullOrEmpty(module) && A(printer, "plugins").Split(';').Contains(module);
                        return new[] { "1 " + (on ? 1 : 0) + " " };
                    }
                case "ISDRIVERINSTALLED":
                    {
                        XElement driver = Find(spooler, "Driver", sw.TryGetValue("-d", out name) ? name : "");
                        return new[] { driver != null ? "1 1 " : "1 0 " };
                    }
                case "RMVPRN":
                    {
                        XElement printer = Find(spooler, "Printer", sw.TryGetValue("-p", out name) ? name : "");
                        if (printer == null)
                            return new[] { "0 " + ERROR_INVALID_PRINTER_NAME + " " };
                        if (A(printer, "busy") == "1")
                            return new[] { "0 " + PRINTER_BUSY + " " };
                        if (!sw.ContainsKey("-sim"))
                        {
                            printer.Remove();
                            state.Save(StatePath);
                        }
                        return new[] { "1 0 " };
                    }
                case "RMVDRV":
                    {
                        string env;
                        sw.TryGetValue("-env", out env);
                        sw.TryGetValue("-d", out name);
                        XElement driver = spooler.Elements("Driver").FirstOrDefault(d => A(d, "name") == name
                            && (string.IsNullOrEmpty(env) || A(d, "environment") == env));
                        if (driver == null)
                            return new[] { "0 " + ERROR_UNKNOWN_PRINTER_DRIVER + " " };
                        if (Find(spooler, "Printer", null, p => A(p, "driver") == name) != null)
                            return new[] { "0 " + ERROR_PRINTER_DRIVER_IN_USE + " " };
                        if (!sw.ContainsKey("-sim"))
                        {
                            driver.Remove();
                            state.Save(StatePath);
                        }
                        return new[] { "1 0 " };
                    }
                case "ADDDRV":
                    {
                        string inf, env;
                        sw.TryGetValue("-i", out inf);
                        sw.TryGetValue("-d", out name);
                        sw.TryGetValue("-env", out env);
                        if (string.IsNullOrEmpty(inf) || !File.Exists(inf))
                            return new[] { "0 " + ERROR_FILE_NOT_FOUND + " " };
                        string text = File.ReadAllText(inf);
                        if (string.IsNullOrEmpty(name) || text.IndexOf("\"" + name + "\"", StringComparison.OrdinalIgnoreCase) < 0)
                            return new[] { "0 " + ERROR_UNKNOWN_PRINTER_DRIVER + " " };
                        if (!sw.ContainsKey("-sim"))
                        {
                            XElement old = spooler.Elements("Driver").FirstOrDefault(d => A(d, "name") == name && A(d, "environment") == (env ?? ""));
                            if (old != null)
                                old.Remove();
                            Match version = Regex.Match(text, @"DriverVer\s*=\s*[^,\r\n]*,\s*([^\s;]+)", RegexOptions.IgnoreCase);
                            spooler.Add(new XElement("Driver", new XAttribute("name", name), new XAttribute("manufacturer", Manufacturer(text)),
                                new XAttribute("environment", env ?? ""), new XAttribute("inf", Path.GetFileName(inf)), new XAttribute("version", "3"),
                                new XAttribute("displayVersion", version.Success ? version.Groups[1].Value : "")));
                            state.Save(StatePath);
                        }
                        return new[] { "1 0 " };
                    }
                default:
                    return new[] { "-1 0 " };
            }
        }

        /// <summary>The first maker of the INF's [Manufacturer] section, with a %string% looked up in [Strings].</summary>
        private static string Manufacturer(string inf)
        {
            Match maker = Regex.Match(inf, @"^\[Manufacturer\]\s*^\s*""?([^""=\r\n]+?)""?\s*=", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            string value = maker.Success ? maker.Groups[1].Value.Trim() : "";
            if (value.StartsWith("%") && value.EndsWith("%"))
            {
                Match text = Regex.Match(inf, "^\\s*" + Regex.Escape(value.Trim('%')) + "\\s*=\\s*\"?([^\"\\r\\n]*)", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                value = text.Success ? text.Groups[1].Value.Trim() : "";
            }
            return value;
        }

        private static IEnumerable<string> List(IEnumerable<string> records)
        {
            List<string> replies = new List<string> { "1 0 " };
            replies.AddRange(records);
            replies.Add("EOF");
            return replies;
        }

        private static XElement Find(XElement spooler, string element, string name, Func<XElement, bool> match = null)
        {
            return spooler.Elements(element).FirstOrDefault(match ?? (e => string.Equals(A(e, "name"), name, StringComparison.OrdinalIgnoreCase)));
        }

        private static string A(XElement element, string attribute)
        {
            return element == null ? "" : (string)element.Attribute(attribute) ?? "";
        }

        private static string Q(XElement element, string attribute)
        {
            return "\"" + A(element, attribute) + "\"";
        }
    }
}
