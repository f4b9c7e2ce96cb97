using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace MeldeFen.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SelvoTorPtzExtrasReachTheirEndpoints()
        {
            using (var rig = new Rig("Lib"))
            {
                var camera = new SelvoTor();
                // init takes the address, control port and PTZ port; presets go to the PTZ port's
                // /meldefenptz, speed and FreeD settings to the control port's /meldefenptzsetup,
                // each value sent as a JSON string.
                camera.init("127.0.0.1", (ushort)rig.ControlPort, (ushort)rig.PtzPort);
                camera.PTZSavePreset(rig.Name, 3);
                camera.PTZRecallPreset(rig.Name, 4);
                camera.PTZPanSpeed(rig.Name, 5);
                camera.PTZZoomSpeed(rig.Name, 6);
                camera.PTZFreedIP(rig.Name, "127.0.0.1");
                camera.PTZFreedPort(rig.Name, 40000);
                Assert.Equal(new[]
                {
                    rig.Request("POST", "/meldefenptz", "{\"Save-Preset\":\"3\"}", ptz: true),
                    rig.Request("POST", "/meldefenptz", "{\"Recall-Preset\":\"4\"}", ptz: true),
                    rig.Request("POST", "/meldefenptzsetup", "{\"PanSpeed\":\"5\"}"),
                    rig.Request("POST", "/meldefenptzsetup", "{\"ZoomSpeed\":\"6\"}"),
                    rig.Request("POST", "/meldefenptzsetup", "{\"FreedIpAddr\":\"127.0.0.1\"}"),
                    rig.Request("POST", "/meldefenptzsetup", "{\"FreedPort\":\"40000\"}")
                }, rig.Received);
            }
        }

        [Fact]
        public void SendTcpPostsEachMessageOnItsOwnConnectionInOrder()
        {
            using (var rig = new Rig("Lib"))
            {
                // A peer that takes the first message and resets the connection instead of replying
                // must not stall the queue.
                var resetting = new TcpListener(IPAddress.Loopback, 0);
                resetting.Start();
                // A zero linger time makes Close send a reset instead of a normal close, once the
                // first message has been read.
                Task.Run(() => { var socket = resetting.AcceptSocket(); socket.Receive(new byte[1024]); socket.LingerState = new LingerOption(true, 0); socket.Close(); });
                var transport = new MeldeFenTransport("127.0.0.1", (ushort)rig.ControlPort);
                transport.SendTCP("meldefenptz", "{}", (ushort)((IPEndPoint)resetting.LocalEndpoint).Port);
                for (int i = 1; i <= 3; i++) transport.SendTCP("meldefenptz", "{\"Preset\":" + i + "}", (ushort)rig.PtzPort);
                transport.SendTCP("meldefenptz", "{\"Name\":\"Z\u00fcrich\"}", (ushort)rig.PtzPort);
                // SendTCP does not wait for delivery, so the test polls for the last message; the
                // assert then shows the earlier ones came first, each once, and that the non-ASCII
                // name arrived intact.
                rig.WaitFor(rig.Request("POST", "/meldefenptz", "{\"Name\":\"Z\u00fcrich\"}", ptz: true));
                resetting.Stop();
                Assert.Equal(new[]
                {
                    rig.Request("POST", "/meldefenptz", "{\"Preset\":1}", ptz: true),
                    rig.Request("POST", "/meldefenptz", "{\"Preset\":2}", ptz: true),
                    rig.Request("POST", "/meldefenptz", "{\"Preset\":3}", ptz: true),
                    rig.Request("POST", "/meldefenptz", "{\"Name\":\"Z\u00fcrich\"}", ptz: true)
                }, rig.Received);
            }
        }

        [Fact]
        public void SendCommandWithAPortReachesThatPort()
        {
            using (var rig = new Rig("Lib"))
            {
                var transport = new MeldeFenTransport("127.0.0.1", (ushort)rig.ControlPort);
                Assert.Equal("{}", transport.SendCommand("Reboot", (ushort)rig.PtzPort));
                Assert.Equal("{}", transport.SendCommand("save", "{\"Preset\":\"Preset-1\"}", (ushort)rig.PtzPort));
                Assert.Equal(new[] { rig.Request("GET", "/Reboot", ptz: true), rig.Request("POST", "/save", "{\"Preset\":\"Preset-1\"}", ptz: true) }, rig.Received);
            }
        }
    }
}
