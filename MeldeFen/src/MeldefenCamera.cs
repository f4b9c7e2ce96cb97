/*
 * Turns camera control requests into small JSON objects and posts them through a MeldeFenTransport
 * to fixed endpoint paths on the device. Most helpers build a one-property object from a type name
 * and a value, then hand it to a per-endpoint method that sends it and passes the reply text to
 * Parse. PTZ requests go to the port given to the constructor. Setup, color, advanced, exposure
 * and preset requests use the transport's own port. Transport is a public field and must be
 * assigned before any of these methods run.
 */
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;
using Crestron.SimplSharp.Net.Http;
using Crestron.SimplSharp.CrestronIO;
using System.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace MeldeFen
{
    public class MeldefenCamera
    {
        /// <summary>
        /// Assigned from outside after construction. Every sending method below dereferences it, so
        /// while it is null those calls throw NullReferenceException.
        /// </summary>
        public MeldeFenTransport Transport;
        /// <summary>
        /// Used only by PTZ for the meldefenptz endpoint, in place of the port the transport was
        /// built with.
        /// </summary>
        private ushort _ptzport;
        public MeldefenCamera(ushort ptzport)
        {
            _ptzport = ptzport;
        }

        SendFunction send;
        public SendFunction SendCommand
        {
            get { return send; }
            set { send = value; }
        }

        public delegate void SendFunction(string endpoint, string body);

        public void SavePreset(ushort preset)
        {
            // For preset 3 this serializes to {"Preset":"Preset-3"}. The text returned by the save
            // endpoint is not read.
            var data = new PresetData { Preset = string.Format("Preset-{0}", preset) };
            Transport.SendCommand("save", JsonConvert.SerializeObject(data));
        }

        public void RecallPreset(ushort preset)
        {
            var data = new PresetData { Preset = string.Format("Preset-{0}", preset) };
            // Same body as SavePreset, sent to the recall endpoint instead.
            Transport.SendCommand("recall", JsonConvert.SerializeObject(data));
        }

        /// <summary>
        /// Json.NET writes only the public Preset property, so the JSON key is Preset and the
        /// private field p does not appear.
        /// </summary>
        private class PresetData
        {
            string p;
            public string Preset { get { return p; } set { p = value; } }
        }

        public void PTZString(string instance, string type, string direction)
        {
            // Formatting.None gives compact text, for example {"Move":"Up"} for type Move and
            // direction Up. The other helpers call ToString(), which Json.NET indents across
            // several lines.
            var json = new JObject(new JProperty(type, direction)).ToString(Formatting.None);
            CrestronConsole.PrintLine("PTZ_JSON: {0}", json);
            PTZ(instance, json);
        }

        public void PTZNumber(string instance, string type, ushort number)
        {
            // The number is converted to a string first, so type Zoom with 5 becomes {"Zoom": "5"}
            // rather than a bare number.
            var json = new JObject(new JProperty(type, number.ToString())).ToString();
            PTZ(instance, json);
        }

        public void PTZBool(string instance, bool state)
        {
            // The key is fixed to Menu, and true/false are sent as the strings On/Off.
            var json = new JObject(new JProperty("Menu", state ? "On" : "Off")).ToString();
            PTZ(instance, json);
        }

        public void PTZReset(string instance)
        {
            var json = new JObject(new JProperty("ResetImage", "ResetImage")).ToString();
            PTZ(instance, json);
        }

        /// <summary>
        /// Posts to meldefenptz on _ptzport. Transport turns a missing HTTP response into an empty
        /// string. Failures while building the request reach this caller as ArgumentException.
        /// </summary>
        void PTZ(string instance, string JSON)
        {
            var endpoint = "meldefenptz";
            var resp = Transport.SendCommand(endpoint, JSON, _ptzport);
            Parse(instance, endpoint, resp);
        }

        public void PTZSetupNumber(string instance, string type, ushort number)
        {
            var json = new JObject(new JProperty(type, number.ToString())).ToString();
            PTZSetup(instance, json);
        }

        public void PTZSetupString(string instance, string type, string value)
        {
            var json = new JObject(new JProperty(type, value)).ToString();
            PTZSetup(instance, json);
        }

        public void PTZSetupBool(string instance, bool state)
        {
            var json = new JObject(new JProperty("Freed", state ? "On" : "Off")).ToString();
            PTZSetup(instance, json);
        }

        /// <summary>
        /// Unlike PTZ, this posts on the transport's default port.
        /// </summary>
        void PTZSetup(string instance, string JSON)
        {
            var endpoint = "meldefenptzsetup";
            var resp = Transport.SendCommand(endpoint, JSON);
            Parse(instance, endpoint, resp);
        }

        public void ColorMatrix(string instance, string type, ushort value)
        {
            // value is added as a ushort, not a string, so the JSON carries a bare number. Type
            // Red with 12 gives {"Red": 12}, while the Number helpers elsewhere in this class
            // would send "12".
            var json = new JObject(new JProperty(type, value)).ToString();
            var resp = Transport.SendCommand("meldefencmsetup", json);
            Parse(instance, "meldefencmsetup", resp);
        }

        public void AdvancedBool(string instance, string type, bool state)
        {
            var json = new JObject(new JProperty(type, state ? "On" : "Off")).ToString();
            Advanced(instance, json);
        }

        public void AdvancedNumber(string instance, string type, ushort number)
        {
            var json = new JObject(new JProperty(type, number.ToString())).ToString();
            Advanced(instance, json);
        }

        /// <summary>
        /// Public, so a caller can post a ready-made JSON string directly. The Bool and Number
        /// helpers above build one-property objects with On/Off or string-number values before
        /// calling it.
        /// </summary>
        public void Advanced(string instance, string JSON)
        {
            var endpoint = "meldefenadvancesetup";
            var resp = Transport.SendCommand(endpoint, JSON);
            Parse(instance, endpoint, resp);
        }

        public void ExposureNumber(string instance, string type, ushort number)
        {
            var json = new JObject(new JProperty(type, number.ToString())).ToString();
            Exposure(instance, json);
        }

        public void ExposureBool(string instance, string type, bool state)
        {
            var json = new JObject(new JProperty(type, state ? "On" : "Off")).ToString();
            Exposure(instance, json);
        }

        /// <summary>
        /// Same pattern as Advanced, but posting to meldefenexpsetup on the transport's default
        /// port.
        /// </summary>
        public void Exposure(string instance, string JSON)
        {
            var endpoint = "meldefenexpsetup";
            var resp = Transport.SendCommand(endpoint, JSON);
            Parse(instance, endpoint, resp);
        }

        /// <summary>
        /// Only logs the endpoint name. The instance and the reply text are not examined, so no
        /// result reaches the caller.
        /// </summary>
        void Parse(string instance, string command, string resp)
        {
            CrestronConsole.PrintLine("Command {0} is not handled, skipping", command);
        }

    }
}
