/*
 * Caches NDI encoder settings as strings, keyed by name, and sends them to the device as JSON only
 * once every known key has a value. The cache is filled either by the per-key setters or by a
 * device "encodesetup" reply that Parse loads. Parse reads a raw JSON reply according to an
 * endpoint name. "List" rebuilds the device list and pushes it out row by row, "connectTo" reports
 * the current source, and "encodesetup" loads the cache. Transport must be assigned before
 * GetEncoderSetup or SetEncoderData. The events are static, so all instances share the same
 * subscribers, and each event is tagged with the caller's instance string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Crestron.SimplSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MeldeFen
{

    /// <summary>
    /// Shape that SetEncoderData serializes and sends. Its three int properties match ValidIntKeys
    /// and are parsed back from the cached strings.
    /// </summary>
    public class NDIEncode
    {
        public string BandwidthMode { get; set; }
        public int BandwidthSelect { get; set; }
        public string ColorBitDepth { get; set; }
        public string GenLock { get; set; }
        public int ChNum { get; set; }
        public string NDIAudio { get; set; }
        public string NDIGroup { get; set; }
        public string NDIGroupName { get; set; }
        public string LoopTally { get; set; }
        public string ScreenSaverMode { get; set; }
        public string StreamName { get; set; }
        public string StreamToNetwork { get; set; }
        public string TallyMode { get; set; }
        public string VideoCSC { get; set; }
        public string VideoFormat { get; set; }
        public int VideoSampleRate { get; set; }
    }

    public class MeldefenEncoder
    {
        public MeldeFenTransport Transport;

        public static event SourceEventHandler UpdateSource;
        public static event DeviceEventHandler UpdateDeviceList;
        public static event LengthEventHandler UpdateListLength;
        public static event EncoderEventHandler UpdateEncoder;

        string addr;
        string DeviceLabel;
        /// <summary>
        /// Substring filter that RebuildDeviceList applies to device names, so only matching names
        /// are emitted as rows.
        /// </summary>
        string SearchText;
        /// <summary>
        /// Holds the sourceName from the most recent connectTo reply that had one; an empty reply
        /// reports this value again.
        /// </summary>
        string LastDevice;
        List<Device> DeviceList;
        List<Device> FilteredDeviceList;
        /// <summary>
        /// Whitelists used by both setters to reject unknown keys, and by SetEncoderData to decide
        /// whether all 16 settings are present.
        /// </summary>
        List<string> ValidIntKeys;
        List<string> ValidStringKeys;
        /// <summary>
        /// Every value is kept as a string, including the three integer settings, which
        /// SetEncoderData converts back with int.Parse.
        /// </summary>
        Dictionary<string, string> _encoderData;

        public MeldefenEncoder()
        {
            DeviceLabel = "";
            SearchText = "";
            LastDevice = "";
            DeviceList = new List<Device>();
            FilteredDeviceList = new List<Device>();
            ValidIntKeys = new List<string>() { "ChNum", "VideoSampleRate", "BandwidthSelect" };
            ValidStringKeys = new List<string>() { "BandwidthMode", "ColorBitDepth", "NDIAudio", "ScreenSaverMode", "VideoCSC", "VideoFormat", "StreamName", "NDIGroupName", "GenLock", "StreamToNetwork", "LoopTally", "TallyMode", "NDIGroup" };
            _encoderData = new Dictionary<string, string>();

        }

        /// <summary>
        /// Seeds ChNum with "1", so the channel counts as present before any setter call or device
        /// reply supplies it.
        /// </summary>
        public void init()
        {
            CrestronConsole.PrintLine("ENC_INIT");
            _encoderData["ChNum"] = "1";
        }

        /// <summary>
        /// Sends the request synchronously and passes the reply to Parse. The endpoint argument,
        /// not the command sent, decides how the reply is read, so it must be "encodesetup" for the
        /// cache to be loaded.
        /// </summary>
        public void GetEncoderSetup(string instance, string endpoint)
        {
            string response = Transport.SendCommand("encodesetup");
            Parse(instance, endpoint, response);
        }

        /// <summary>
        /// The ushort is stored as its decimal text, so value 3 becomes "3" and lies in 0..65535,
        /// which int.Parse in SetEncoderData accepts. An unknown key is logged and ignored, and a
        /// repeated key overwrites the earlier value.
        /// </summary>
        public void SetIntValue(string key, ushort value)
        {
            try
            {
                CrestronConsole.PrintLine("[SEC_SET_INT] :: KEY: {0}, VALUE: {1}", key, value);
                if (ValidIntKeys.Contains(key))
                {
                    CrestronConsole.PrintLine("[USHORT] :: KEY: {0}, VALUE: {1}", key, value);
                    _encoderData[key] = value.ToString();
                }
                else
                {
                    CrestronConsole.PrintLine("INTEGER_KEY: {0} is unhandled, skipping", key);
                }
            }
            catch (Exception ex)
            {
                CrestronConsole.PrintLine("ERR: {0}", ex.Message);
            }

        }

        /// <summary>
        /// Only whitelisted keys are stored, and a later call for the same key replaces the earlier
        /// value. Unlike SetIntValue, this method has no try/catch around its body.
        /// </summary>
        public void SetStringValue(string key, string value)
        {
            if (ValidStringKeys.Contains(key))
            {
                CrestronConsole.PrintLine("[STRING] :: KEY: {0}, VALUE: {1}", key, value);
                _encoderData[key] = value;
            }
            else
            {
                CrestronConsole.PrintLine("STRING_KEY: {0} is unhandled, skipping", key);
            }
        }

        /// <summary>
        /// Builds and sends the full configuration, or only logs diagnostics when a key is missing.
        /// No partial configuration is ever sent.
        /// </summary>
        public void SetEncoderData(string instance)
        {
            // Concat is lazy, so this sequence is enumerated again each time it is used below: by
            // All, by the foreach, and by each Contains call inside the second loop.
            IEnumerable<string> allKeys = ValidIntKeys.Concat(ValidStringKeys);

            // The check only requires every valid key to be present. The setters accept valid keys
            // only, so no extra keys can appear.
            bool allKeysPresent = allKeys.All(key => _encoderData.ContainsKey(key));

            CrestronConsole.PrintLine("COMPLETE: {0}", allKeysPresent);

            if (!allKeysPresent)
            {
                CrestronConsole.PrintLine("Data is missing, not sending encoder config");

                // Diagnostic dump: every required key is printed, then every cached entry with
                // whether it is on the whitelist.
                foreach (string key in allKeys)
                {
                    CrestronConsole.PrintLine("KEY: {0}", key);
                }

                foreach (KeyValuePair<string, string> key in _encoderData)
                {
                    CrestronConsole.PrintLine("key: {0} (Contains: {1})", key, allKeys.Contains(key.Key));
                }
            }
            else
            {
                // int.Parse throws if a cached integer value is null or non-numeric, for example
                // one loaded from a device reply. This method has no try/catch, so that exception
                // reaches the caller and nothing is sent.
                NDIEncode encoder = new NDIEncode()
                {
                    BandwidthMode = _encoderData["BandwidthMode"],
                    BandwidthSelect = int.Parse(_encoderData["BandwidthSelect"]),
                    ColorBitDepth = _encoderData["ColorBitDepth"],
                    GenLock = _encoderData["GenLock"],
                    ChNum = int.Parse(_encoderData["ChNum"]),
                    LoopTally = _encoderData["LoopTally"],
                    NDIAudio = _encoderData["NDIAudio"],
                    NDIGroup = _encoderData["NDIGroup"],
                    NDIGroupName = _encoderData["NDIGroupName"],
                    ScreenSaverMode = _encoderData["ScreenSaverMode"],
                    StreamName = _encoderData["StreamName"],
                    StreamToNetwork = _encoderData["StreamToNetwork"],
                    TallyMode = _encoderData["TallyMode"],
                    VideoCSC = _encoderData["VideoCSC"],
                    VideoFormat = _encoderData["VideoFormat"],
                    VideoSampleRate = int.Parse(_encoderData["VideoSampleRate"])
                };

                // The serialized JSON is sent to the device. Subscribers get the NDIEncode object
                // itself, not this string.
                string strData = JsonConvert.SerializeObject(encoder);

                CrestronConsole.PrintLine("JSON: {0}", strData);
                Transport.SendCommand("encodesetup", strData);

                if (UpdateEncoder != null)
                    UpdateEncoder(new EncoderEventArgs(encoder) { ID = instance });
            }
        }


        public void SetLabel(string label)
        {
            DeviceLabel = label;
        }

        /// <summary>
        /// JObject.Parse runs outside the try, so a reply that is not a JSON object throws to the
        /// caller. Failures inside the switch are only logged.
        /// </summary>
        void Parse(string instance, string endpoint, string Response)
        {
            CrestronConsole.PrintLine("ENDPOINT: {0}", endpoint);
            CrestronConsole.PrintLine("RESPONSE: {0}", Response);

            JObject json = JObject.Parse(Response);

            try
            {
                switch (endpoint)
                {
                    case "List":
                        CrestronConsole.PrintLine("Checking List return value");

                        // ix stays 0 here, so the first length event tells subscribers the list is
                        // empty before the rows are rebuilt.
                        ushort ix = 0;

                        // The list is refreshed only when someone listens for rows; otherwise the
                        // reply is dropped and DeviceList keeps its old contents.
                        if (UpdateDeviceList != null)
                        {
                            if (UpdateListLength != null)
                            {
                                UpdateListLength(new LengthEventArgs(instance, ix));
                            }

                            // Cleared before refilling, so devices missing from this reply
                            // disappear. Each JSON property name becomes a device name, and its
                            // value, as text, becomes the address.
                            DeviceList.Clear();
                            foreach (JProperty item in json.Properties())
                            {
                                DeviceList.Add(new Device { name = item.Name, address = item.Value.ToString() });
                            }

                            RebuildDeviceList(instance);
                        }
                        break;

                    case "connectTo":
                        CrestronConsole.PrintLine("Checking connectTo return value");
                        if (UpdateSource != null)
                        {
                            // An empty JSON object falls back to LastDevice, the source name of
                            // the last reply that carried one ("" before any).
                            string device = (json.Count > 0) ? (LastDevice = (string)json["sourceName"]) : LastDevice;
                            UpdateSource(new SourceEventArgs(instance, device));
                        }

                        break;

                    case "encodesetup":
                        // The reply is deserialized a second time into EncoderJSON, whose values
                        // are copied into the string cache. A field absent from the reply is
                        // stored as whatever EncoderJSON holds for it, and the key still counts as
                        // present in SetEncoderData.
                        EncoderJSON encoder = JsonConvert.DeserializeObject<EncoderJSON>(Response);

                        _encoderData["BandwidthMode"] = encoder.BandwidthMode;
                        _encoderData["BandwidthSelect"] = encoder.BandwidthSelect;
                        _encoderData["ColorBitDepth"] = encoder.ColorBitDepth;
                        _encoderData["GenLock"] = encoder.GenLock;
                        _encoderData["ChNum"] = encoder.ChNum;
                        _encoderData["LoopTally"] = encoder.LoopTally;
                        _encoderData["NDIAudio"] = encoder.NDIAudio;
                        _encoderData["NDIGroup"] = encoder.NDIGroup;
                        _encoderData["NDIGroupName"] = encoder.NDIGroupName;
                        _encoderData["ScreenSaverMode"] = encoder.ScreenSaverMode;
                        _encoderData["StreamName"] = encoder.StreamName;
                        _encoderData["StreamToNetwork"] = encoder.StreamToNetwork;
                        _encoderData["TallyMode"] = encoder.TallyMode;
                        _encoderData["VideoCSC"] = encoder.VideoCSC;
                        _encoderData["VideoFormat"] = encoder.VideoFormat;
                        _encoderData["VideoSampleRate"] = encoder.VideoSampleRate;

                        // Subscribers receive the EncoderJSON object here, whereas SetEncoderData
                        // passes an NDIEncode.
                        if (UpdateEncoder != null)
                            UpdateEncoder(new EncoderEventArgs(encoder) { ID = instance });

                        break;

                        default:
                            CrestronConsole.PrintLine("endpoint {0} is not handled - skipping", endpoint);
                            break;
                }
            }
            catch (Exception ex)
            {
                CrestronConsole.PrintLine("ERROR: {0}\nTRACE: {1}", ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Emits filtered names as 1-based rows, blanks leftover rows, then reports the new length.
        /// Example: with 5 devices of which 3 match, rows 1 to 3 get names, rows 4 and 5 get "",
        /// and the length is 3.
        /// </summary>
        void RebuildDeviceList(string instance)
        {
            if (UpdateDeviceList == null)
                return;

            FilteredDeviceList = DeviceList.FindAll(device => device.name.Contains(SearchText));

            CrestronConsole.PrintLine("DeviceList: {0}, FilteredList: {1}", DeviceList.Count, FilteredDeviceList.Count);

            ushort idx = 0;
            foreach (Device device in FilteredDeviceList)
            {
                ++idx;
                UpdateDeviceList(new DeviceEventArgs(instance, idx, device.name));

                // Caps output at 500 rows, so idx never exceeds 500.
                if (idx >= 500)
                    break;
            }

            CrestronConsole.PrintLine("idx = {0}, DeviceList.Count = {1}", idx, DeviceList.Count);

            // Clear pages above list length
            if (DeviceList.Count > idx)
            {
                // The upper bound is the unfiltered count, so every row a full list could have
                // filled is blanked. Rows beyond DeviceList.Count from an earlier, longer list are
                // not touched.
                for (int i = idx + 1; i <= DeviceList.Count; ++i)
                {
                    UpdateDeviceList(new DeviceEventArgs(instance, (ushort)i, ""));
                }
            }

            if (UpdateListLength != null)
            {
                UpdateListLength(new LengthEventArgs(instance, idx));
            }
        }

        /// <summary>
        /// One entry of the List reply: the JSON property name and its value as text.
        /// </summary>
        class Device
        {
            public string name { get; set; }
            public string address { get; set; }
        };

        class ConnectionData
        {
            public string connectToIp { get; set; }
            public int port { get; set; }
            public string sourceName { get; set; }
            public string sourcePcName { get; set; }
        }

   }
}
