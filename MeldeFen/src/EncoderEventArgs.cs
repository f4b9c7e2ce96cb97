/*
 * Turns an encoder configuration into one flat set of feedback values and declares the handler
 * types used to publish it. The configuration arrives either as a device reply held as strings
 * (EncoderJSON) or as a typed NDIEncode object. Numeric text is parsed or cast to ushort, three
 * on/off settings become 1 or 0, and the other strings are copied unchanged. Neither constructor
 * sets ID, so the caller assigns it after construction.
 */
using Crestron.SimplSharp;

namespace MeldeFen
{
    /// <summary>
    /// Each handler receives only its event arguments and no sender, so the arguments must carry
    /// everything a subscriber needs, such as the instance name.
    /// </summary>
    public delegate void DeviceEventHandler(DeviceEventArgs e);
    public delegate void EncoderEventHandler(EncoderEventArgs e);
    public delegate void SourceEventHandler(SourceEventArgs e);
    public delegate void LengthEventHandler(LengthEventArgs e);

    public class EncoderEventArgs
    {
        /// <summary>
        /// Leaves every string property null and every numeric property 0 until they are assigned.
        /// </summary>
        public EncoderEventArgs() { }

        /// <summary>
        /// Numeric fields arrive as strings here; ushort.Parse throws on an empty, non-numeric or
        /// out-of-range value such as "70000".
        /// </summary>
        public EncoderEventArgs(EncoderJSON data)
        {
            BandwidthMode = data.BandwidthMode;
            BandwidthSelect = ushort.Parse(data.BandwidthSelect);
            ColorBitDepth = data.ColorBitDepth;
            GenLock = data.GenLock;
            ChNum = ushort.Parse(data.ChNum);
            NDIAudio = data.NDIAudio;
            // Flags become 1 only on an exact, case-sensitive match; any other text or null
            // becomes 0.
            NDIGroup = data.NDIGroup == "NDIGroupEn" ? (ushort)1 : (ushort)0;
            NDIGroupName = data.NDIGroupName;
            ScreenSaverMode = data.ScreenSaverMode;
            StreamName = data.StreamName;
            StreamToNetwork = data.StreamToNetwork == "On" ? (ushort)1 : (ushort)0;
            LoopTally = data.LoopTally == "LoopTallyEn" ? (ushort)1 : (ushort)0;
            TallyMode = data.TallyMode;
            VideoCSC = data.VideoCSC;
            VideoFormat = data.VideoFormat;
            // This parse runs last, so a bad sample rate throws after the earlier properties are
            // set, but the partly filled object never reaches the caller.
            VideoSampleRate = ushort.Parse(data.VideoSampleRate);
        }

        /// <summary>
        /// The numbers here are already integers, so no parse can throw on this path, only the
        /// unchecked casts below apply.
        /// </summary>
        public EncoderEventArgs(NDIEncode data)
        {
            BandwidthMode = data.BandwidthMode;
            // These casts do not check overflow, so a value above 65535 wraps around, for example
            // 65536 becomes 0.
            BandwidthSelect = (ushort)data.BandwidthSelect;
            ColorBitDepth = data.ColorBitDepth;
            GenLock = data.GenLock;
            ChNum = (ushort)data.ChNum;
            NDIAudio = data.NDIAudio;
            NDIGroup = data.NDIGroup == "NDIGroupEn" ? (ushort)1 : (ushort)0;
            NDIGroupName = data.NDIGroupName;
            ScreenSaverMode = data.ScreenSaverMode;
            StreamName = data.StreamName;
            StreamToNetwork = data.StreamToNetwork == "On" ? (ushort)1 : (ushort)0;
            LoopTally = data.LoopTally == "LoopTallyEn" ? (ushort)1 : (ushort)0;
            TallyMode = data.TallyMode;
            VideoCSC = data.VideoCSC;
            VideoFormat = data.VideoFormat;
            VideoSampleRate = (ushort)data.VideoSampleRate;
        }

        /// <summary>
        /// The instance name the update was asked for, so a module applies only its own.
        /// </summary>
        public string ID { get; set; }

        public string BandwidthMode { get; set; }

        public ushort BandwidthSelect { get; set; }

        public string ColorBitDepth { get; set; }

        public string GenLock { get; set; }
        public ushort ChNum { get; set; }

        public string NDIAudio { get; set; }

        /// <summary>
        /// Holds 1 or 0 rather than the device text, so a reply of "NDIGroupEn" reads here as 1.
        /// </summary>
        public ushort NDIGroup { get; set; }

        public string NDIGroupName { get; set; }

        public string ScreenSaverMode { get; set; }

        public string StreamName { get; set; }

        public ushort StreamToNetwork { get; set; }

        public ushort LoopTally { get; set; }

        public string TallyMode { get; set; }

        public string VideoCSC { get; set; }

        public string VideoFormat { get; set; }

        public ushort VideoSampleRate { get; set; }
    }
}
