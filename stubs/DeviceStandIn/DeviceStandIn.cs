// Stand-in for the device (a Magewell-style video bridge) that MainProg drives over its HTTP JSON API.
// It is no device: it answers each API path from device.json, checks the login and the session cookie,
// and prints and keeps what it is told, so that every job of the library can run against it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IPToUSB
{
    public class DeviceStandIn
    {
        //Paths whose answer a body selects one item of: path -> (list name, key)
        private static readonly Dictionary<string, string[]> Selectors = new Dictionary<string, string[]>()
        {
            { "/api/hdmi-rx/info", new[] { "hdmi-rx", "index" } },
            { "/api/hdmi-tx/info", new[] { "hdmi-tx", "index" } },
            { "/api/stream/sink-info", new[] { "sink", "id" } },
            { "/api/stream/source-info", new[] { "source", "id" } }
        };
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_username;
        private readonly string m_passwordHash;
        private string m_sid;

        //The answers, path -> answer, read from device.json
        public JObject Answers = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "device.json")));
        //The last body received on each path
        public Dictionary<string, string> Bodies = new Dictionary<string, string>();

        public DeviceStandIn(ushort port, string username, string password)
        {
            m_username = username;
            m_passwordHash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password))).ToLowerInvariant();
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Close();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string path = context.Request.Url.AbsolutePath;
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                Console.WriteLine(path + " " + body);
                Bodies[path] = body;
                Cookie cookie = context.Request.Cookies["sid"];
                byte[] answer = Encoding.UTF8.GetBytes(Answer(path, body, cookie == null ? null : cookie.Value).ToString(Formatting.None));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private JObject Answer(string path, string body, string sid)
        {
            if (path == "/api/user/login")
            {
                JObject login = JObject.Parse(body);
                if ((string)login["username"] != m_username || (string)login["password"] != m_passwordHash)
                {
                    return Status(36);
                }
                m_sid = Guid.NewGuid().ToString("N");
                return new JObject { { "status", 0 }, { "sid", m_sid } };
            }
            JObject answer = (JObject)Answers[path];
            if (answer == null)
            {
                return Status(9);
            }
            if (path != "/api/ping" && (m_sid == null || sid != m_sid))
            {
                return Status(37);
            }
            answer = (JObject)answer.DeepClone();
            if (path == "/api/user/logout")
            {
                m_sid = null;
            }
            string[] selector;
            if (body != "" && Selectors.TryGetValue(path, out selector))
            {
                JToken key = JObject.Parse(body)[selector[1]];
                JToken[] items = answer[selector[0]].Where(item => JToken.DeepEquals(item[selector[1]], key)).ToArray();
                if (items.Length == 0)
                {
                    return Status(16);
                }
                answer[selector[0]] = new JArray(items);
            }
            return answer;
        }

        private static JObject Status(int status)
        {
            return new JObject { { "status", status } };
        }

        //dotnet run --project stubs/DeviceStandIn -- PORT USERNAME PASSWORD
        public static void Main(string[] args)
        {
            new DeviceStandIn(ushort.Parse(args[0]), args[1], args[2]).Start();
            Console.WriteLine("Device stand-in listening on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
