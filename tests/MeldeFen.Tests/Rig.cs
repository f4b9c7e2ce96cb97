using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Crestron.Logos.SplusObjects;
using MeldeFen.Device;
using Xunit;

// The library's events are static and shared by every module instance: no two tests at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldeFen.Tests
{
    /// <summary>
    /// One device stand-in on free loopback ports (with its own copy of the sources file) and a
    /// host that drives a module under a fresh instance name, as the example does.
    /// </summary>
    public sealed class Rig : IDisposable
    {
        static int _count;
        public readonly int ControlPort = FreePort(), PtzPort = FreePort();
        public readonly string Name, SourcesFile = Path.GetTempFileName();
        public readonly DeviceStandIn Device;
        public readonly SplusHost Host = new SplusHost();
        readonly ConcurrentDictionary<string, string> _outputs = new ConcurrentDictionary<string, string>();

        public Rig(string prefix, bool withDevice = true)
        {
            Name = prefix + Interlocked.Increment(ref _count);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "sources.json"), SourcesFile, true);
            Host.Output = (name, value) => _outputs[name] = value;
            Device = new DeviceStandIn("127.0.0.1", ControlPort, PtzPort, SourcesFile);
            if (withDevice) Device.Start();
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public Dictionary<string, string> Parameters
        {
            get { return new Dictionary<string, string> { { "IP_ADDRESS", "127.0.0.1" }, { "CONTROL_PORT", ControlPort.ToString() }, { "PTZ_PORT", PtzPort.ToString() } }; }
        }

        public Rig Start<T>() where T : SplusObject
        {
            Host.Start<T>(Name, Parameters);
            return this;
        }

        /// <summary>
        /// Applies "SIGNAL value" to this rig's module.
        /// </summary>
        public void Apply(string line)
        {
            Assert.Null(Host.Apply(Name + " " + line));
        }

        public string Out(string output)
        {
            string value;
            return _outputs.TryGetValue(Name + "." + output, out value) ? value : null;
        }

        public List<string> Received
        {
            get { lock (Device.Requests) return new List<string>(Device.Requests); }
        }

        /// <summary>
        /// "POST /x {..}" on the control port, or on the PTZ port with ptz set.
        /// </summary>
        public string Request(string method, string path, string body = "", bool ptz = false)
        {
            return string.Format("{0} {1} {2} {3}", method, ptz ? PtzPort : ControlPort, path, body).TrimEnd();
        }

        /// <summary>
        /// Waits up to five seconds for the request to have arrived that many times and returns the
        /// milliseconds it took.
        /// </summary>
        public long WaitFor(string request, int times = 1)
        {
            var watch = Stopwatch.StartNew();
            while (Received.FindAll(r => r == request).Count < times && watch.ElapsedMilliseconds < 5000) Thread.Sleep(10);
            Assert.Equal(times, Received.FindAll(r => r == request).Count);
            return watch.ElapsedMilliseconds;
        }

        public void Dispose()
        {
            Device.Stop();
            File.Delete(SourcesFile);
        }
    }
}
