/*
 * Runs the decoder side: each public method posts a JSON command through the shared Transport and
 * hands the reply text to Parse, which reports back through three static events. A "List" reply
 * replaces DeviceList, then RebuildDeviceList filters it by SearchText and raises UpdateDeviceList
 * once per slot and UpdateListLength once at the end. Select reads from FilteredDeviceList, so it
 * depends on a List reply having been parsed first. The events are static and shared by every
 * decoder, so the instance string passed through each call is what lets subscribers tell the
 * senders apart.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Crestron.SimplSharp;

namespace MeldeFen
{
    public class MeldefenDecoder
    {
        public static event SourceEventHandler UpdateSource;

        public static event DeviceEventHandler UpdateDeviceList;

        public static event LengthEventHandler UpdateListLength;

        private class ConnectionData
        {
            public string connectToIp { get; set; }
            public int port { get; set; }
            public string sourceName { get; set; }
            public string sourcePcName { get; set; }
        }

        private class Device
        {
            public string name { get; set; }

            public string address { get; set; }
        }

        public MeldeFenTransport Transport;

        private string addr;
        private string DeviceLabel = "";

        /// <summary>
        /// Empty by default, and Contains("") is true, so until a search is set every device passes
        /// the filter.
        /// </summary>
        private string SearchText = "";
        /// <summary>
        /// Kept so a connectTo reply that comes back as an empty object can still report which
        /// source was chosen.
        /// </summary>
        private string LastDevice = "";
        private List<Device> DeviceList = new List<Device>();
        private List<Device> FilteredDeviceList = new List<Device>();

        private Dictionary<string, string> _encoderData = new Dictionary<string, string>();

        public void init(string ip)
        {
            addr = ip;
        }

        public void SetLabel(string label)
        {
            DeviceLabel = label;
        }

        /// <summary>
        /// Select an NDI stream to preview
        /// </summary>
        /// <param name="idx">The index of the NDI stream, from 1 - 500</param>
        public void Select(string instance, ushort idx)
        {
            CrestronConsole.PrintLine("Select {0}", idx);

            // idx is 1-based, matching the slot numbers sent in UpdateDeviceList; idx 3 reads
            // FilteredDeviceList[2]. An index beyond the filtered list throws here before anything
            // is sent.
            var device = FilteredDeviceList[idx-1];

            CrestronConsole.PrintLine("name: {0}, addr: {1}", device.name, device.address);

            LastDevice = device.name;

            var connectToPayload = new JObject(new JProperty("sourceName", device.name)).ToString();
            var connectToResp = Transport.SendCommand("connectTo", connectToPayload);

            Parse(instance, "connectTo", connectToResp);
        }

        /// <summary>
        /// Set the operation mode of the device
        /// </summary>
        /// <param name="mode">The operation mode to switch to</param>
        public void SetMode(string instance, string mode)
        {
            var json = new JObject(new JProperty("mode", mode)).ToString();
            var resp = Transport.SendCommand("operationmode", json);

            Parse(instance, "operationmode", resp);
        }

        /// <summary>
        /// The command string is used both as the request endpoint and as the Parse branch, so
        /// sending "List" is what refreshes the device list.
        /// </summary>
        public void Send(string instance, string command) {
            CrestronConsole.PrintLine("SEND: {0}", command);
            var response = Transport.SendCommand(command);

            Parse(instance, command, response);
        }

        /// <summary>
        /// Search the NDI streams for a substring
        /// Set the search text
        /// </summary>
        /// <param name="text">The string to match for in NDI streams</param>
        public void Search(string text)
        {
            CrestronConsole.PrintLine("Searching for {0}", text);
            SearchText = text;
        }

        public void NameSelect(string instance, string name)
        {
            var endpoint = "connectTo";
            var connectToPayload = new JObject(new JProperty("sourceName", name)).ToString();

            LastDevice = name;

            var connectToResp = Transport.SendCommand(endpoint, connectToPayload);

            Parse(instance, endpoint, connectToResp);
        }

        /// <summary>
        /// Parse a response from the device and raise the matching events.
        /// </summary>
        private void Parse(string instance, string endpoint, string Response)
        {
            CrestronConsole.PrintLine("ENDPOINT: {0}", endpoint);
            CrestronConsole.PrintLine("RESPONSE: {0}", Response);

            // This runs outside the try, so a reply that is not a JSON object throws out to the
            // caller; only errors inside the switch are caught and logged.
            JObject resp = JObject.Parse(Response);

            try
            {
                switch (endpoint)
                {
                    case "List":
                        CrestronConsole.PrintLine("Checking List return value");

                        // Reporting a length of 0 first clears the count shown to subscribers
                        // before the new slots arrive. This whole branch runs only when
                        // UpdateDeviceList has a subscriber.
                        ushort length = 0;

                        if (UpdateDeviceList != null)
                        {
                            if (UpdateListLength != null)
                            {
                                UpdateListLength(new LengthEventArgs(instance, length));
                            }

                            DeviceList.Clear();
                            // Each top-level property of the reply is one device: the key becomes
                            // its name and the value's text its address.
                            foreach (JProperty dev in resp.Properties())
                            {
                                DeviceList.Add(new Device { name = dev.Name, address = dev.Value.ToString() });
                            }
                            RebuildDeviceList(instance);
                        }

                        break;

                    case "connectTo":
                        CrestronConsole.PrintLine("Checking connectTo return value");

                        if (UpdateSource != null)
                        {
                            // An empty reply object falls back to the last name given to
                            // Select or NameSelect.
                            string sourceName = resp.Count > 0 ? (string)resp["sourceName"] : LastDevice;
                            UpdateSource(new SourceEventArgs(instance, sourceName));
                        }

                        break;

                    default:
                        CrestronConsole.PrintLine("endpoint {0} is not handled - skipping", endpoint);
                        break;
                }
            }
            catch(Exception e)
            {
                CrestronConsole.PrintLine("ERROR: {0}\nTRACE: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Sets the filter and rebuilds at once from the last stored DeviceList, without querying
        /// the device again.
        /// </summary>
        public void Search(string instance, string text)
        {
            CrestronConsole.PrintLine("Searching for {0}", text);
            SearchText = text;
            RebuildDeviceList(instance);
        }

        private void RebuildDeviceList(string instance)
        {
            if (UpdateDeviceList == null) return;

            foreach (var dev in DeviceList)
            {
                CrestronConsole.PrintLine("DEV: {0} ({1})", dev.name, dev.address);
            }

            // string.Contains is ordinal and case-sensitive, so "cam" does not match "Camera 1".
            FilteredDeviceList = DeviceList.FindAll(device => device.name.Contains(SearchText));

            CrestronConsole.PrintLine("DeviceList: {0}, FilteredList: {1}", DeviceList.Count, FilteredDeviceList.Count);
            // idx counts the slots sent, stopping at 500; it ends up as the reported list length.
            ushort idx = 0;
            foreach (var dev in FilteredDeviceList)
            {
                idx++;
                UpdateDeviceList(new DeviceEventArgs(instance, idx, dev.name));

                if (idx >= 500)
                    break;
            }

            CrestronConsole.PrintLine("idx = {0}, DeviceList.Count = {1}", idx, DeviceList.Count);

            // Slots after the matches are blanked up to the full list size so stale names from a
            // wider earlier filter are cleared. For example, with 10 devices and 3 matches, slots
            // 4 to 10 are sent with an empty name.
            if (DeviceList.Count > idx)
            {
                for (int i = idx + 1; i <= DeviceList.Count; i++)
                {
                    UpdateDeviceList(new DeviceEventArgs(instance, Convert.ToUInt16(i), ""));
                }
            }

            if (UpdateListLength != null)
            {
                UpdateListLength(new LengthEventArgs(instance, idx));
            }
        }
    }
}
