using System;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;

namespace IPToUSB.Tests
{
    //Starts the device stand-in on a free loopback port and points a MainProg at it, as a Crestron program would
    public abstract class DeviceTest : IDisposable
    {
        protected DeviceStandIn device;
        protected MainProg prog;
        protected string host;

        protected DeviceTest()
        {
            Start("secret");
        }

        protected void Start(string password)
        {
            Dispose();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            ushort port = (ushort)((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            device = new DeviceStandIn(port, "admin", password);
            device.Start();
            host = "127.0.0.1:" + port;
            prog = new MainProg();
            prog.HostIp = host;
            prog.Username = "admin";
            prog.Password = password;
        }

        public void Dispose()
        {
            // Start calls Dispose before any device exists, so device can be null here.
            if (device != null)
            {
                device.Stop();
            }
        }

        //What device.json says of a path
        protected JToken Data(string path)
        {
            return device.Answers[path];
        }

        //The last body the device received on a path
        protected JObject Sent(string path)
        {
            return JObject.Parse(device.Bodies[path]);
        }
    }
}
