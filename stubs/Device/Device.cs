// Stand-in for the MeldeFen network video device (NDI decoder, encoder and PTZ camera): a plain
// HTTP JSON server on loopback that keeps its state in memory and answers the requests the
// MeldeFen library sends, on the control port and the PTZ port alike. It prints one line for each
// request: method, port, path and body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MeldeFen.Device
{
    public class DeviceStandIn
    {
        static readonly string[] Accepted = { "POST operationmode", "POST save", "POST recall", "POST meldefenptz", "POST meldefenptzsetup", "POST meldefencmsetup", "POST meldefenadvancesetup", "POST meldefenexpsetup", "GET Reset", "GET Restart", "GET Reboot" };

        readonly HttpListener _listener = new HttpListener();
        readonly string _sourcesFile;
        JObject _sources;
        string _current;

        /// <summary>
        /// The encoder settings, the keys of MeldeFen.EncoderJSON, every value a string.
        /// </summary>
        public readonly JObject Encoder = JObject.Parse(@"{""BandwidthMode"":""NDIManaged"",""BandwidthSelect"":""120"",""ColorBitDepth"":""8bit"",""ChNum"":""1"",""GenLock"":""Off"",""LoopTally"":""LoopTallyDis"",""NDIAudio"":""NDIAudioMain"",""NDIGroup"":""NDIGroupDis"",""NDIGroupName"":""public"",""ScreenSaverMode"":""BlackSS"",""StreamName"":""MeldeFen"",""StreamToNetwork"":""On"",""TallyMode"":""TallyOff"",""VideoCSC"":""NoCSC"",""VideoFormat"":""1080p60"",""VideoSampleRate"":""422""}");

        /// <summary>
        /// Every request received, as printed: "POST 8081 /meldefenptz {"PanTilt":"up"}".
        /// </summary>
        public readonly List<string> Requests = new List<string>();

        public DeviceStandIn(string address, int controlPort, int ptzPort, string sourcesFile)
        {
            _sourcesFile = sourcesFile;
            LoadSources();
            _listener.Prefixes.Add(string.Format("http://{0}:{1}/", address, controlPort));
            _listener.Prefixes.Add(string.Format("http://{0}:{1}/", address, ptzPort));
        }

        void LoadSources()
        {
            _sources = JObject.Parse(File.ReadAllText(_sourcesFile));
            if (_current == null) _current = _sources.Properties().Select(source => source.Name).FirstOrDefault() ?? "";
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    try { Answer(_listener.GetContext()); }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var body = new StreamReader(request.InputStream).ReadToEnd();
            var path = request.Url.AbsolutePath.TrimStart('/');
            JObject input = null;
            try { input = body == "" ? new JObject() : JObject.Parse(body); } catch (JsonException) { }
            var line = string.Format("{0} {1} /{2} {3}", request.HttpMethod, request.Url.Port, path, input != null && body != "" ? input.ToString(Formatting.None) : body).TrimEnd();
            Console.WriteLine(line);
            lock (Requests) Requests.Add(line);

            JObject answer = new JObject();
            var command = request.HttpMethod + " " + path;
            int status = 200;
            lock (this)
            {
                if (input == null) status = 400;
                else if (command == "GET List") answer = _sources;
                else if (command == "GET Refresh") { LoadSources(); answer = _sources; }
                else if (command == "GET connectTo") answer = new JObject(new JProperty("sourceName", _current));
                else if (command == "POST connectTo") _current = (string)input["sourceName"];
                else if (command == "GET encodesetup") answer = Encoder;
                else if (command == "POST encodesetup")
                {
                    foreach (var setting in input.Properties())
                        if (Encoder[setting.Name] != null) Encoder[setting.Name] = setting.Value.ToString();
                    answer = Encoder;
                }
                else if (Array.IndexOf(Accepted, command) < 0) status = 404;
                var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }

        /// <summary>
        /// Device CONTROL_PORT PTZ_PORT SOURCES_FILE [ADDRESS]
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Device CONTROL_PORT PTZ_PORT SOURCES_FILE [ADDRESS]");
                return;
            }
            var device = new DeviceStandIn(args.Length > 3 ? args[3] : "127.0.0.1", int.Parse(args[0]), int.Parse(args[1]), args[2]);
            device.Start();
            Console.WriteLine("MeldeFen device stand-in listening on ports {0} and {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
