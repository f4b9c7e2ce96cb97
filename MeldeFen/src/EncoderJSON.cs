/*
 * A plain data class of sixteen string properties, one per encoder setting such as bandwidth, NDI
 * group, tally and video format, with no logic of its own.
 */
using System;
using Crestron.SimplSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MeldeFen
{
    /// <summary>
    /// Object to describe the MeldeFen Encoder JSON
    /// </summary>
    public class EncoderJSON
    {
        /// <summary>
        /// Every setting is held as text, including values that look numeric such as ChNum or
        /// ColorBitDepth.
        /// </summary>
        public string BandwidthMode { get; set; }
        public string BandwidthSelect { get; set; }
        public string ColorBitDepth { get; set; }
        public string ChNum { get; set; }
        public string GenLock { get; set; }
        public string LoopTally { get; set; }
        public string NDIAudio { get; set; }
        public string NDIGroup { get; set; }
        public string NDIGroupName { get; set; }
        public string ScreenSaverMode { get; set; }
        public string StreamName { get; set; }
        public string StreamToNetwork { get; set; }
        public string TallyMode { get; set; }
        public string VideoCSC { get; set; }
        public string VideoFormat { get; set; }
        public string VideoSampleRate { get; set; }
    }
}
