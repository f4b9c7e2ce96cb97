/*******************************************************************************************
Module for MeldeFen Encoder Device Setup & Control
Encapsulated as a Module for instanced use with multiple devices
*******************************************************************************************/

using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Amib.Threading.Internal;
using MeldeFen;

namespace UserModule_MELDEFEN_ENCODER_SETUP
{
    /// <summary>
    /// Each instance drives one encoder. Pushes, analog changes and string changes on the inputs
    /// become key/value writes through ENCODER. Updates raised by the static
    /// MeldefenEncoder.UpdateEncoder event are filtered by INSTANCENAME and mirrored onto the
    /// feedback outputs. Signals and handlers are wired in LogosSplusInitialize, ENCODER is created
    /// in LogosSimplSharpInitialize, and FunctionMain subscribes to the update event once the
    /// instance name is known.
    /// </summary>
    public class UserModuleClass_MELDEFEN_ENCODER_SETUP : SplusObject
    {
        // Module inputs/outputs
        private DigitalInput ENABLE;
        /// <summary>
        /// Every digital input other than ENABLE and UPDATE sends one fixed key/value pair on push.
        /// Its release asks for fresh encoder data through EncoderUpdate, so the feedback follows
        /// each change.
        /// </summary>
        private DigitalInput STREAMON, STREAMOFF;
        private DigitalInput BANDWIDTHMANUAL, BANDWIDTHNDI;
        private DigitalInput NDIGROUP_ENABLE, NDIGROUP_DISABLE;
        private DigitalInput NDIAUDIOMAIN, NDIAUDIOANALOG, NDIAUDIOMUTE;
        private DigitalInput MELDEFENSCREENSAVER, BLACKSCREENSAVER, CAPTURESCREENSAVER;
        private DigitalInput LOOPTALLY_ENABLE, LOOPTALLY_DISABLE;
        private DigitalInput TALLY_ON, TALLY_OFF, TALLY_VIDEOMODE;
        private DigitalInput VIDEOCSC_NOCSC, VIDEOCSC_RGB, VIDEOCSC_YVU, VIDEOCSC_YUV444, VIDEOCSC_YVU444;
        /// <summary>
        /// UPDATE has only a push handler, so releasing it sends nothing.
        /// </summary>
        private DigitalInput UPDATE; // Update Encoder data, or get all Encoder data (if socket is disabled)

        /// <summary>
        /// The analog change handlers check these values before sending. COLORDEPTH accepts only 8,
        /// 10 or 12 and BANDWIDTHSELECT only 60 to 360, while VIDEOSAMPLERATE is sent as is.
        /// </summary>
        private AnalogInput VIDEOSAMPLERATE;
        private AnalogInput COLORDEPTH;
        private AnalogInput BANDWIDTHSELECT;

        /// <summary>
        /// Each string input is sent as its whole text on every change. Each is registered with a
        /// length of 256 in LogosSplusInitialize.
        /// </summary>
        private StringInput VIDEOFORMAT;
        private StringInput STREAMNAME;
        private StringInput NDIGROUPNAME;

        /// <summary>
        /// Apart from ENABLE_FB, which follows the ENABLE input, these outputs are written only by
        /// ONUPDATEENCODER and the UPDATE* helpers it calls.
        /// </summary>
        private DigitalOutput ENABLE_FB;
        private DigitalOutput STREAMON_FB, STREAMOFF_FB;
        private DigitalOutput BANDWIDTHMANUAL_FB, BANDWIDTHNDI_FB;
        /// <summary>
        /// NDIGROUP_FB is a single output copied straight from the update's NDIGroup value, unlike
        /// the enable/disable input pair that drives the setting.
        /// </summary>
        private DigitalOutput NDIGROUP_FB;
        private DigitalOutput NDIAUDIOMAIN_FB, NDIAUDIOANALOG_FB, NDIAUDIOMUTE_FB;
        private DigitalOutput MELDEFENSCREENSAVER_FB, BLACKSCREENSAVER_FB, CAPTURESCREENSAVER_FB;
        /// <summary>
        /// LOOPTALLY_FB is likewise a single output copied from the update's LoopTally value, while
        /// the setting has two inputs.
        /// </summary>
        private DigitalOutput LOOPTALLY_FB;
        private DigitalOutput TALLY_ON_FB, TALLY_OFF_FB, TALLY_VIDEOMODE_FB;
        private DigitalOutput VIDEOCSC_NOCSC_FB, VIDEOCSC_RGB_FB, VIDEOCSC_YVU_FB, VIDEOCSC_YUV444_FB, VIDEOCSC_YVU444_FB;

        private AnalogOutput UPDATE_FB;
        private AnalogOutput VIDEOSAMPLERATE_FB;
        private AnalogOutput COLORDEPTH_FB;
        private AnalogOutput BANDWIDTHSELECT_FB;

        private StringOutput VIDEOFORMAT_FB;
        private StringOutput STREAMNAME_FB;
        private StringOutput NDIGROUPNAME_FB;

        /// <summary>
        /// Created in LogosSimplSharpInitialize and set up by INIT. Every input handler uses it
        /// through SetString or SetInt with a key name and a value.
        /// </summary>
        private SelvoTor ENCODER;

        private UShortParameter AUTOUPDATE;
        private UShortParameter CONTROL_PORT;
        private StringParameter IP_ADDRESS;
        /// <summary>
        /// Also the key ONUPDATEENCODER filters on, and the ID passed to GetEncoderData and
        /// EncoderUpdate.
        /// </summary>
        private CrestronString INSTANCENAME; // set during FunctionMain; identifier of this Encoder

        /// <summary>
        /// The CURRENT* strings hold the last mode string applied by the matching UPDATE* helper,
        /// so an update that repeats a mode returns early without touching its outputs. Their
        /// lengths are set in LogosSplusInitialize, e.g. 16 for CURRENTBANDWIDTH, where
        /// "NDIManaged" needs 10.
        /// </summary>
        private CrestronString CURRENTBANDWIDTH;
        private CrestronString CURRENTCSC;
        private CrestronString CURRENTNDIAUDIO;
        private CrestronString CURRENTSCREENSAVER;
        private CrestronString CURRENTTALLY;

        private SplusNVRAM _SplusNVRAM;

        /// <summary>
        /// Static, so one lock is shared by every instance of the module in the program.
        /// FunctionMain holds it while adding its handler to the shared update event.
        /// </summary>
        private static CCriticalSection g_criticalSection = new CCriticalSection();

        public UserModuleClass_MELDEFEN_ENCODER_SETUP(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType)
            : base(InstanceName, ReferenceID, nEncodingType)
        {
        }

        /***************************** MODULE FUNCTIONS **************************/
        private void INIT()
        {
            // ENCODER receives the IP_ADDRESS and CONTROL_PORT parameter values before EncoderInit
            // and GetEncoderData are called. INIT runs on every ENABLE push, so each push repeats
            // all three calls.
            ENCODER.init(IP_ADDRESS.ToString(), CONTROL_PORT.Value, 0);
            ENCODER.EncoderInit();
            // GetEncoderData is passed INSTANCENAME, the same value ONUPDATEENCODER compares event
            // IDs against.
            ENCODER.GetEncoderData(INSTANCENAME.ToString());
        }

        /// <summary>
        /// Drives the two bandwidth-mode outputs as a one-hot pair from the mode string. For
        /// example, "NDIManaged" arriving after "Manual" clears both outputs, then sets
        /// BANDWIDTHNDI_FB. A string matching neither leaves both at 0 and is still stored as
        /// current.
        /// </summary>
        private void UPDATEBANDWIDTHMODE(CrestronString MODE)
        {
            Trace("UpdateBandwidthMode: {0} (Current: {1})", new object[] { MODE, CURRENTBANDWIDTH });
            // When the mode matches the last one, the method returns before clearing, so the
            // outputs do not drop and rise again on every repeated update.
            if (MODE == CURRENTBANDWIDTH) return;

            Trace("Clearing Bandwidth mode", new object[0]);
            // Clear old FBs
            BANDWIDTHMANUAL_FB.Value = 0;
            BANDWIDTHNDI_FB.Value = 0;

            Trace("Setting Bandwidth mode: {0}", new object[] { MODE });
            if (MODE == "Manual") BANDWIDTHMANUAL_FB.Value = 1;
            if (MODE == "NDIManaged") BANDWIDTHNDI_FB.Value = 1;

            // Save last for done
            CURRENTBANDWIDTH.UpdateValue(MODE);
        }

        /// <summary>
        /// Maps the depth string to a number, so "10bit" gives 10. Unlike the other helpers it
        /// keeps no current value and clears nothing, so an unrecognized string leaves
        /// COLORDEPTH_FB at its previous value.
        /// </summary>
        private void UPDATECOLORDEPTH(CrestronString DEPTH)
        {
            if (DEPTH == "8bit") COLORDEPTH_FB.Value = 8;
            if (DEPTH == "10bit") COLORDEPTH_FB.Value = 10;
            if (DEPTH == "12bit") COLORDEPTH_FB.Value = 12;
        }

        /// <summary>
        /// Follows the same order as UPDATEBANDWIDTHMODE over three audio outputs: skip if
        /// unchanged, clear all three, set the one whose name matches, then remember the string.
        /// </summary>
        private void UPDATENDIAUDIO(CrestronString NDIAUDIO)
        {
            Trace("NDIAudio: {0}", new object[] { NDIAUDIO });
            if (NDIAUDIO == CURRENTNDIAUDIO) return;

            // All three are cleared before matching, so at most one output is high, and an unknown
            // string leaves all three low.
            NDIAUDIOMAIN_FB.Value = 0;
            NDIAUDIOANALOG_FB.Value = 0;
            NDIAUDIOMUTE_FB.Value = 0;

            if (NDIAUDIO == "NDIAudioMain") NDIAUDIOMAIN_FB.Value = 1;
            if (NDIAUDIO == "NDIAudioAnalog") NDIAUDIOANALOG_FB.Value = 1;
            if (NDIAUDIO == "NDIAudioMute") NDIAUDIOMUTE_FB.Value = 1;

            CURRENTNDIAUDIO.UpdateValue(NDIAUDIO);
        }

        /// <summary>
        /// The screensaver outputs follow the same skip, clear, set and remember order. For
        /// example, "BlackSS" sets only BLACKSCREENSAVER_FB.
        /// </summary>
        private void UPDATESCREENSAVER(CrestronString SCREENSAVER)
        {
            if (SCREENSAVER == CURRENTSCREENSAVER) return;

            MELDEFENSCREENSAVER_FB.Value = 0;
            BLACKSCREENSAVER_FB.Value = 0;
            CAPTURESCREENSAVER_FB.Value = 0;

            if (SCREENSAVER == "MeldeFenSS") MELDEFENSCREENSAVER_FB.Value = 1;
            if (SCREENSAVER == "BlackSS") BLACKSCREENSAVER_FB.Value = 1;
            if (SCREENSAVER == "CaptureSS") CAPTURESCREENSAVER_FB.Value = 1;

            CURRENTSCREENSAVER.UpdateValue(SCREENSAVER);
        }

        /// <summary>
        /// Tally works the same way. For example, "VideoMode" sets TALLY_VIDEOMODE_FB and leaves
        /// TALLY_ON_FB and TALLY_OFF_FB at 0.
        /// </summary>
        private void UPDATETALLYMODE(CrestronString TALLY)
        {
            if (TALLY == CURRENTTALLY) return;

            TALLY_ON_FB.Value = 0;
            TALLY_OFF_FB.Value = 0;
            TALLY_VIDEOMODE_FB.Value = 0;

            if (TALLY == "TallyOn") TALLY_ON_FB.Value = 1;
            if (TALLY == "TallyOff") TALLY_OFF_FB.Value = 1;
            if (TALLY == "VideoMode") TALLY_VIDEOMODE_FB.Value = 1;

            CURRENTTALLY.UpdateValue(TALLY);
        }

        /// <summary>
        /// Five color-space outputs, one-hot. "YUV444" and "YVU444" are distinct strings and each
        /// selects its own output.
        /// </summary>
        private void UPDATECSC(CrestronString CSC)
        {
            if (CSC == CURRENTCSC) return;

            VIDEOCSC_NOCSC_FB.Value = 0;
            VIDEOCSC_RGB_FB.Value = 0;
            VIDEOCSC_YVU_FB.Value = 0;
            VIDEOCSC_YUV444_FB.Value = 0;
            VIDEOCSC_YVU444_FB.Value = 0;

            if (CSC == "NoCSC") VIDEOCSC_NOCSC_FB.Value = 1;
            if (CSC == "RGB") VIDEOCSC_RGB_FB.Value = 1;
            if (CSC == "YVU") VIDEOCSC_YVU_FB.Value = 1;
            if (CSC == "YUV444") VIDEOCSC_YUV444_FB.Value = 1;
            if (CSC == "YVU444") VIDEOCSC_YVU444_FB.Value = 1;

            CURRENTCSC.UpdateValue(CSC);
        }

        // Runs an input event body inside the S+ thread context
        private object RunEvent(object eventInfo, Action body)
        {
            // Every input handler goes through here. The S+ thread start runs before the body, and
            // any exception from either goes to ObjectCatchHandler instead of out to the caller.
            // ObjectFinallyHandler runs with the same event args even after an exception, and the
            // returned object is this instance.
            SignalEventArgs eventArgs = (SignalEventArgs)eventInfo;
            try
            {
                try
                {
                    // The start code sits inside the inner try, so a failure here is caught as
                    // well and the body is skipped.
                    SplusThreadStartCode(eventArgs);
                    body();
                }
                catch (Exception ex)
                {
                    ObjectCatchHandler(ex);
                }
            }
            finally
            {
                ObjectFinallyHandler(eventArgs);
            }
            return this;
        }

        /***************************** DIGITAL EVENTS **************************/
        private object ENABLE_OnPush_0(object eventInfo)
        {
            return RunEvent(eventInfo, () =>
            {
                // ENABLE_FB is raised before INIT, so it stays high even if INIT throws and the
                // exception is routed to ObjectCatchHandler.
                ENABLE_FB.Value = 1;
                INIT();
            });
        }

        private object ENABLE_OnRelease_1(object eventInfo)
        {
            // Release only lowers ENABLE_FB and sends nothing to ENCODER.
            return RunEvent(eventInfo, () => { ENABLE_FB.Value = 0; });
        }

        private object UPDATE_OnPush_2(object eventInfo)
        {
            // This handler writes no feedback itself. The outputs change only when ONUPDATEENCODER
            // receives an event whose ID matches INSTANCENAME.
            return RunEvent(eventInfo, () => ENCODER.EncoderUpdate(INSTANCENAME.ToString()));
        }

        /***************************** STREAM EVENTS **************************/
        private object STREAMON_OnPush_3(object eventInfo)
        {
            // Stream on and off share the key "StreamToNetwork" and differ only in value. The
            // matching feedback is the numeric StreamToNetwork field in ONUPDATEENCODER.
            return RunEvent(eventInfo, () => ENCODER.SetString("StreamToNetwork", "On"));
        }

        private object STREAMOFF_OnPush_4(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("StreamToNetwork", "Off"));
        }

        /***************************** BANDWIDTH EVENTS **************************/
        private object BANDWIDTHMANUAL_OnPush_5(object eventInfo)
        {
            // The values sent here are the strings UPDATEBANDWIDTHMODE tests for, so changing a
            // spelling in one place means changing it in the other.
            return RunEvent(eventInfo, () => ENCODER.SetString("BandwidthMode", "Manual"));
        }

        private object BANDWIDTHNDI_OnPush_6(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("BandwidthMode", "NDIManaged"));
        }

        /***************************** NDI EVENTS **************************/
        private object NDIGROUP_ENABLE_OnPush_7(object eventInfo)
        {
            // The feedback for this setting is the numeric NDIGroup field of the update, not one
            // of these strings.
            return RunEvent(eventInfo, () => ENCODER.SetString("NDIGroup", "NDIGroupEn"));
        }

        private object NDIGROUP_DISABLE_OnPush_8(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("NDIGroup", "NDIGroupDis"));
        }

        private object NDIAUDIOMAIN_OnPush_9(object eventInfo)
        {
            // These values match the strings UPDATENDIAUDIO tests for.
            return RunEvent(eventInfo, () => ENCODER.SetString("NDIAudio", "NDIAudioMain"));
        }

        private object NDIAUDIOANALOG_OnPush_10(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("NDIAudio", "NDIAudioAnalog"));
        }

        private object NDIAUDIOMUTE_OnPush_11(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("NDIAudio", "NDIAudioMute"));
        }

        /***************************** SCREEN SAVER EVENTS **************************/
        private object MELDEFENSCREENSAVER_OnPush_12(object eventInfo)
        {
            // These values match the strings UPDATESCREENSAVER tests for.
            return RunEvent(eventInfo, () => ENCODER.SetString("ScreenSaverMode", "MeldeFenSS"));
        }

        private object BLACKSCREENSAVER_OnPush_13(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("ScreenSaverMode", "BlackSS"));
        }

        private object CAPTURESCREENSAVER_OnPush_14(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("ScreenSaverMode", "CaptureSS"));
        }

        /***************************** TALLY EVENTS **************************/
        private object LOOPTALLY_ENABLE_OnPush_15(object eventInfo)
        {
            // The feedback for loop tally is the numeric LoopTally field of the update, not these
            // strings.
            return RunEvent(eventInfo, () => ENCODER.SetString("LoopTally", "LoopTallyEn"));
        }

        private object LOOPTALLY_DISABLE_OnPush_16(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("LoopTally", "LoopTallyDis"));
        }

        private object TALLY_ON_OnPush_17(object eventInfo)
        {
            // These values match the strings UPDATETALLYMODE tests for.
            return RunEvent(eventInfo, () => ENCODER.SetString("TallyMode", "TallyOn"));
        }

        private object TALLY_OFF_OnPush_18(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("TallyMode", "TallyOff"));
        }

        private object TALLY_VIDEOMODE_OnPush_19(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("TallyMode", "VideoMode"));
        }

        /***************************** CSC EVENTS **************************/
        private object VIDEOCSC_NOCSC_OnPush_20(object eventInfo)
        {
            // These five values match the strings UPDATECSC tests for.
            return RunEvent(eventInfo, () => ENCODER.SetString("VideoCSC", "NoCSC"));
        }

        private object VIDEOCSC_RGB_OnPush_21(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("VideoCSC", "RGB"));
        }

        private object VIDEOCSC_YVU_OnPush_22(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("VideoCSC", "YVU"));
        }

        private object VIDEOCSC_YUV444_OnPush_23(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("VideoCSC", "YUV444"));
        }

        private object VIDEOCSC_YVU444_OnPush_24(object eventInfo)
        {
            return RunEvent(eventInfo, () => ENCODER.SetString("VideoCSC", "YVU444"));
        }

        /***************************** DIGITAL RELEASES **************************/
        private object STREAMON_OnRelease_25(object eventInfo)
        {
            // LogosSplusInitialize attaches this to the release of all 22 setting inputs, not only
            // STREAMON. Letting go of any setting input therefore requests fresh data for this
            // instance.
            return RunEvent(eventInfo, () => ENCODER.EncoderUpdate(INSTANCENAME.ToString()));
        }

        /***************************** ANALOG EVENTS **************************/
        private object VIDEOSAMPLERATE_OnChange_26(object eventInfo)
        {
            // The raw analog value is sent with no range check.
            return RunEvent(eventInfo, () => ENCODER.SetInt("VideoSampleRate", VIDEOSAMPLERATE.UshortValue));
        }

        /// <summary>
        /// Values other than 8, 10 and 12 are traced and dropped before anything is sent, so 9
        /// sends nothing. Accepted values are turned into the string form UPDATECOLORDEPTH parses
        /// back, so 10 becomes "10bit".
        /// </summary>
        private object COLORDEPTH_OnChange_27(object eventInfo)
        {
            return RunEvent(eventInfo, () =>
            {
                // get specific values
                if (COLORDEPTH.UshortValue != 8 && COLORDEPTH.UshortValue != 10 && COLORDEPTH.UshortValue != 12)
                {
                    Trace("ColorDepth value is out of range. Needs to be 8, 10 or 12", new object[0]);
                    return;
                }

                switch (COLORDEPTH.UshortValue)
                {
                    case 8: ENCODER.SetString("ColorBitDepth", "8bit"); break;
                    case 10: ENCODER.SetString("ColorBitDepth", "10bit"); break;
                    case 12: ENCODER.SetString("ColorBitDepth", "12bit"); break;
                }
            });
        }

        private object BANDWIDTHSELECT_OnChange_28(object eventInfo)
        {
            return RunEvent(eventInfo, () =>
            {
                // Both bounds are inclusive: 60 and 360 are sent, while 59 and 361 are traced and
                // dropped.
                if (BANDWIDTHSELECT.UshortValue < 60 || BANDWIDTHSELECT.UshortValue > 360)
                {
                    Trace("Bandwidth Select value is out of range. Needs to be between 60 and 360", new object[0]);
                    return;
                }

                ENCODER.SetInt("BandwidthSelect", BANDWIDTHSELECT.UshortValue);
            });
        }

        /***************************** STRING EVENTS **************************/
        private object VIDEOFORMAT_OnChange_29(object eventInfo)
        {
            // The whole current text is sent on each change.
            return RunEvent(eventInfo, () => ENCODER.SetString("VideoFormat", VIDEOFORMAT.ToString()));
        }

        private object STREAMNAME_OnChange_30(object eventInfo)
        {
            // Same as VIDEOFORMAT, under the key "StreamName".
            return RunEvent(eventInfo, () => ENCODER.SetString("StreamName", STREAMNAME.ToString()));
        }

        private object NDIGROUPNAME_OnChange_31(object eventInfo)
        {
            // Same again, under the key "NDIGroupName".
            return RunEvent(eventInfo, () => ENCODER.SetString("NDIGroupName", NDIGROUPNAME.ToString()));
        }

        /********************************** MODULE EVENT HANDLERS *********************/
        public void ONUPDATEENCODER(object sender)
        {
            EncoderEventArgs ENCODERUPDATEEVENTARGS = (EncoderEventArgs)sender;
            try
            {
                // This runs when the event is raised, not from an input, so it uses the delegate
                // start code instead of RunEvent. The finally runs ObjectFinallyHandler even when
                // the ID check below returns early.
                SplusSimplSharpDelegateThreadStartCode();

                // The event is static, so every instance receives every update; only the ones
                // asked for by this instance are applied.
                if (ENCODERUPDATEEVENTARGS.ID != INSTANCENAME) return;

                // Plain values are copied straight across. STREAMOFF_FB is the opposite of
                // STREAMON_FB.
                STREAMON_FB.Value = ENCODERUPDATEEVENTARGS.StreamToNetwork;
                // A StreamToNetwork of 1 gives STREAMON_FB 1 and STREAMOFF_FB 0. A value of 0
                // gives the reverse.
                STREAMOFF_FB.Value = (ushort)(1 - ENCODERUPDATEEVENTARGS.StreamToNetwork);
                LOOPTALLY_FB.Value = ENCODERUPDATEEVENTARGS.LoopTally;
                // The analog feedback values are copied without checks, so they show what the
                // update carries even outside the ranges the input handlers accept.
                VIDEOSAMPLERATE_FB.Value = ENCODERUPDATEEVENTARGS.VideoSampleRate;
                BANDWIDTHSELECT_FB.Value = ENCODERUPDATEEVENTARGS.BandwidthSelect;
                NDIGROUP_FB.Value = ENCODERUPDATEEVENTARGS.NDIGroup;

                // Then handle FB clearing and updates
                UPDATEBANDWIDTHMODE((CrestronString)ENCODERUPDATEEVENTARGS.BandwidthMode);      // This will clear the FBs
                // Color depth is applied on every update because it has no current-value check.
                // The helpers below it skip when their mode is unchanged.
                UPDATECOLORDEPTH((CrestronString)ENCODERUPDATEEVENTARGS.ColorBitDepth);
                UPDATENDIAUDIO((CrestronString)ENCODERUPDATEEVENTARGS.NDIAudio);
                UPDATESCREENSAVER((CrestronString)ENCODERUPDATEEVENTARGS.ScreenSaverMode);
                UPDATETALLYMODE((CrestronString)ENCODERUPDATEEVENTARGS.TallyMode);
                UPDATECSC((CrestronString)ENCODERUPDATEEVENTARGS.VideoCSC);

                // Finish with Strings...
                MakeString((CrestronString)VIDEOFORMAT_FB, "{0}", new object[] { ENCODERUPDATEEVENTARGS.VideoFormat });
                // MakeString formats each field with "{0}" into its string output. These are
                // written on every matching update, whether or not the text changed.
                MakeString((CrestronString)STREAMNAME_FB, "{0}", new object[] { ENCODERUPDATEEVENTARGS.StreamName });
                MakeString((CrestronString)NDIGROUPNAME_FB, "{0}", new object[] { ENCODERUPDATEEVENTARGS.NDIGroupName });
            }
            finally
            {
                ObjectFinallyHandler();
            }
        }

        /******************************** MODULE INITIALIZATION ********************/
        public override object FunctionMain(object obj)
        {
            try
            {
                try
                {
                    SplusFunctionMainStartCode();
                    // Initialization is awaited before the instance name is read, and the name is
                    // stored before the handler is added. INSTANCENAME is therefore set before any
                    // update can be filtered against it.
                    WaitForInitializationComplete();

                    // Retrieve the unique symbol name of this running instance.
                    INSTANCENAME.UpdateValue(GetSymbolInstanceName());

                    // Add Event to process Encoder Update request
                    try
                    {
                        g_criticalSection.Enter();
                        // The handler is added to a static event shared by every instance of this
                        // module. So each module receives every update the event raises, and
                        // ONUPDATEENCODER keeps only its own. The static critical section makes
                        // the += run one instance at a time.
                        MeldefenEncoder.UpdateEncoder += new EncoderEventHandler(ONUPDATEENCODER);
                    }
                    finally
                    {
                        g_criticalSection.Leave();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from start-up, including the subscription, are handled here, and
                    // FunctionMain still returns obj.
                    ObjectCatchHandler(ex);
                }
            }
            finally
            {
                ObjectFinallyHandler();
            }
            return obj;
        }

        /// <summary>
        /// Each Add* helper creates a signal at the given index and registers it in the base class
        /// list under that index. Indexes are counted separately for each kind of signal.
        /// </summary>
        private DigitalInput AddDigitalInput(uint index)
        {
            DigitalInput input = new DigitalInput(index, this);
            m_DigitalInputList.Add(index, input);
            return input;
        }

        private DigitalOutput AddDigitalOutput(uint index)
        {
            DigitalOutput output = new DigitalOutput(index, this);
            m_DigitalOutputList.Add(index, output);
            return output;
        }

        private AnalogInput AddAnalogInput(uint index)
        {
            AnalogInput input = new AnalogInput(index, this);
            m_AnalogInputList.Add(index, input);
            return input;
        }

        private AnalogOutput AddAnalogOutput(uint index)
        {
            AnalogOutput output = new AnalogOutput(index, this);
            m_AnalogOutputList.Add(index, output);
            return output;
        }

        /// <summary>
        /// The length is the maximum string length given to the StringInput.
        /// </summary>
        private StringInput AddStringInput(uint index, int length)
        {
            StringInput input = new StringInput(index, length, this);
            m_StringInputList.Add(index, input);
            return input;
        }

        private StringOutput AddStringOutput(uint index)
        {
            StringOutput output = new StringOutput(index, this);
            m_StringOutputList.Add(index, output);
            return output;
        }

        /// <summary>
        /// ASCII strings of a fixed maximum length, used for the module's internal state.
        /// </summary>
        private CrestronString NewString(int length)
        {
            return new CrestronString(CrestronStringEncoding.eEncodingASCII, length, this);
        }

        /// <summary>
        /// Wraps a handler for the On*.Add calls below, with the flag set to false.
        /// </summary>
        private InputChangeHandlerWrapper Handler(SmartThreadSPLUSGLobalEventHandler handler)
        {
            return new InputChangeHandlerWrapper(handler, false);
        }

        public override void LogosSplusInitialize()
        {
            // The state strings are created first, then the signals, then the handlers. Handler
            // registration dereferences the signal fields, so it must come after they are
            // assigned.
            _SplusNVRAM = new SplusNVRAM(this);
            INSTANCENAME = NewString(32);
            CURRENTBANDWIDTH = NewString(16);
            CURRENTCSC = NewString(8);
            CURRENTNDIAUDIO = NewString(32);
            CURRENTSCREENSAVER = NewString(16);
            CURRENTTALLY = NewString(16);

            // Digital inputs 0 to 23 and outputs 0 to 20 are numbered independently. The output
            // list has no UPDATE entry and a single NDIGROUP_FB and LOOPTALLY_FB, so output
            // indexes drift from input indexes after 4. For example, NDIAUDIOMAIN is input 7 but
            // NDIAUDIOMAIN_FB is output 6.
            ENABLE = AddDigitalInput(0);
            STREAMON = AddDigitalInput(1);
            STREAMOFF = AddDigitalInput(2);
            BANDWIDTHMANUAL = AddDigitalInput(3);
            BANDWIDTHNDI = AddDigitalInput(4);
            NDIGROUP_ENABLE = AddDigitalInput(5);
            NDIGROUP_DISABLE = AddDigitalInput(6);
            NDIAUDIOMAIN = AddDigitalInput(7);
            NDIAUDIOANALOG = AddDigitalInput(8);
            NDIAUDIOMUTE = AddDigitalInput(9);
            MELDEFENSCREENSAVER = AddDigitalInput(10);
            BLACKSCREENSAVER = AddDigitalInput(11);
            CAPTURESCREENSAVER = AddDigitalInput(12);
            LOOPTALLY_ENABLE = AddDigitalInput(13);
            LOOPTALLY_DISABLE = AddDigitalInput(14);
            TALLY_ON = AddDigitalInput(15);
            TALLY_OFF = AddDigitalInput(16);
            TALLY_VIDEOMODE = AddDigitalInput(17);
            VIDEOCSC_NOCSC = AddDigitalInput(18);
            VIDEOCSC_RGB = AddDigitalInput(19);
            VIDEOCSC_YVU = AddDigitalInput(20);
            VIDEOCSC_YUV444 = AddDigitalInput(21);
            VIDEOCSC_YVU444 = AddDigitalInput(22);
            UPDATE = AddDigitalInput(23);

            ENABLE_FB = AddDigitalOutput(0);
            STREAMON_FB = AddDigitalOutput(1);
            STREAMOFF_FB = AddDigitalOutput(2);
            BANDWIDTHMANUAL_FB = AddDigitalOutput(3);
            BANDWIDTHNDI_FB = AddDigitalOutput(4);
            NDIGROUP_FB = AddDigitalOutput(5);
            NDIAUDIOMAIN_FB = AddDigitalOutput(6);
            NDIAUDIOANALOG_FB = AddDigitalOutput(7);
            NDIAUDIOMUTE_FB = AddDigitalOutput(8);
            MELDEFENSCREENSAVER_FB = AddDigitalOutput(9);
            BLACKSCREENSAVER_FB = AddDigitalOutput(10);
            CAPTURESCREENSAVER_FB = AddDigitalOutput(11);
            LOOPTALLY_FB = AddDigitalOutput(12);
            TALLY_ON_FB = AddDigitalOutput(13);
            TALLY_OFF_FB = AddDigitalOutput(14);
            TALLY_VIDEOMODE_FB = AddDigitalOutput(15);
            VIDEOCSC_NOCSC_FB = AddDigitalOutput(16);
            VIDEOCSC_RGB_FB = AddDigitalOutput(17);
            VIDEOCSC_YVU_FB = AddDigitalOutput(18);
            VIDEOCSC_YUV444_FB = AddDigitalOutput(19);
            VIDEOCSC_YVU444_FB = AddDigitalOutput(20);

            VIDEOSAMPLERATE = AddAnalogInput(0);
            COLORDEPTH = AddAnalogInput(1);
            BANDWIDTHSELECT = AddAnalogInput(2);

            UPDATE_FB = AddAnalogOutput(0);
            VIDEOSAMPLERATE_FB = AddAnalogOutput(1);
            COLORDEPTH_FB = AddAnalogOutput(2);
            BANDWIDTHSELECT_FB = AddAnalogOutput(3);

            // String inputs use indexes 3 to 5 and string outputs 4 to 6. These numbers, like the
            // parameter numbers 10 to 12 below, decide which signal each field is bound to.
            VIDEOFORMAT = AddStringInput(3, 256);
            STREAMNAME = AddStringInput(4, 256);
            NDIGROUPNAME = AddStringInput(5, 256);

            VIDEOFORMAT_FB = AddStringOutput(4);
            STREAMNAME_FB = AddStringOutput(5);
            NDIGROUPNAME_FB = AddStringOutput(6);

            // INIT reads CONTROL_PORT and IP_ADDRESS. AUTOUPDATE is registered here like the other
            // two parameters.
            AUTOUPDATE = new UShortParameter(10, this);
            m_ParameterList.Add(10, AUTOUPDATE);
            CONTROL_PORT = new UShortParameter(11, this);
            m_ParameterList.Add(11, CONTROL_PORT);
            IP_ADDRESS = new StringParameter(12, this);
            m_ParameterList.Add(12, IP_ADDRESS);

            ENABLE.OnDigitalPush.Add(Handler(ENABLE_OnPush_0));
            ENABLE.OnDigitalRelease.Add(Handler(ENABLE_OnRelease_1));
            UPDATE.OnDigitalPush.Add(Handler(UPDATE_OnPush_2));
            STREAMON.OnDigitalPush.Add(Handler(STREAMON_OnPush_3));
            STREAMOFF.OnDigitalPush.Add(Handler(STREAMOFF_OnPush_4));
            BANDWIDTHMANUAL.OnDigitalPush.Add(Handler(BANDWIDTHMANUAL_OnPush_5));
            BANDWIDTHNDI.OnDigitalPush.Add(Handler(BANDWIDTHNDI_OnPush_6));
            NDIGROUP_ENABLE.OnDigitalPush.Add(Handler(NDIGROUP_ENABLE_OnPush_7));
            NDIGROUP_DISABLE.OnDigitalPush.Add(Handler(NDIGROUP_DISABLE_OnPush_8));
            NDIAUDIOMAIN.OnDigitalPush.Add(Handler(NDIAUDIOMAIN_OnPush_9));
            NDIAUDIOANALOG.OnDigitalPush.Add(Handler(NDIAUDIOANALOG_OnPush_10));
            NDIAUDIOMUTE.OnDigitalPush.Add(Handler(NDIAUDIOMUTE_OnPush_11));
            MELDEFENSCREENSAVER.OnDigitalPush.Add(Handler(MELDEFENSCREENSAVER_OnPush_12));
            BLACKSCREENSAVER.OnDigitalPush.Add(Handler(BLACKSCREENSAVER_OnPush_13));
            CAPTURESCREENSAVER.OnDigitalPush.Add(Handler(CAPTURESCREENSAVER_OnPush_14));
            LOOPTALLY_ENABLE.OnDigitalPush.Add(Handler(LOOPTALLY_ENABLE_OnPush_15));
            LOOPTALLY_DISABLE.OnDigitalPush.Add(Handler(LOOPTALLY_DISABLE_OnPush_16));
            TALLY_ON.OnDigitalPush.Add(Handler(TALLY_ON_OnPush_17));
            TALLY_OFF.OnDigitalPush.Add(Handler(TALLY_OFF_OnPush_18));
            TALLY_VIDEOMODE.OnDigitalPush.Add(Handler(TALLY_VIDEOMODE_OnPush_19));
            VIDEOCSC_NOCSC.OnDigitalPush.Add(Handler(VIDEOCSC_NOCSC_OnPush_20));
            VIDEOCSC_RGB.OnDigitalPush.Add(Handler(VIDEOCSC_RGB_OnPush_21));
            VIDEOCSC_YVU.OnDigitalPush.Add(Handler(VIDEOCSC_YVU_OnPush_22));
            VIDEOCSC_YUV444.OnDigitalPush.Add(Handler(VIDEOCSC_YUV444_OnPush_23));
            VIDEOCSC_YVU444.OnDigitalPush.Add(Handler(VIDEOCSC_YVU444_OnPush_24));

            // ENABLE and UPDATE are left out of this list, so their releases send no update
            // request.
            DigitalInput[] settingInputs = new DigitalInput[]
            {
                STREAMON, STREAMOFF,
                BANDWIDTHMANUAL, BANDWIDTHNDI,
                NDIGROUP_ENABLE, NDIGROUP_DISABLE,
                NDIAUDIOMAIN, NDIAUDIOANALOG, NDIAUDIOMUTE,
                MELDEFENSCREENSAVER, BLACKSCREENSAVER, CAPTURESCREENSAVER,
                LOOPTALLY_ENABLE, LOOPTALLY_DISABLE,
                TALLY_ON, TALLY_OFF, TALLY_VIDEOMODE,
                VIDEOCSC_NOCSC, VIDEOCSC_RGB, VIDEOCSC_YVU, VIDEOCSC_YUV444, VIDEOCSC_YVU444
            };
            foreach (DigitalInput input in settingInputs)
            {
                input.OnDigitalRelease.Add(Handler(STREAMON_OnRelease_25));
            }

            VIDEOSAMPLERATE.OnAnalogChange.Add(Handler(VIDEOSAMPLERATE_OnChange_26));
            COLORDEPTH.OnAnalogChange.Add(Handler(COLORDEPTH_OnChange_27));
            BANDWIDTHSELECT.OnAnalogChange.Add(Handler(BANDWIDTHSELECT_OnChange_28));
            VIDEOFORMAT.OnSerialChange.Add(Handler(VIDEOFORMAT_OnChange_29));
            STREAMNAME.OnSerialChange.Add(Handler(STREAMNAME_OnChange_30));
            NDIGROUPNAME.OnSerialChange.Add(Handler(NDIGROUPNAME_OnChange_31));

            // SplusNVRAM declares no fields, so this registers an empty NVRAM structure for the
            // module.
            _SplusNVRAM.PopulateCustomAttributeList(true);
            NVRAM = _SplusNVRAM;
        }

        public override void LogosSimplSharpInitialize()
        {
            // INIT and every input handler use this instance, so an input event that arrives
            // before this runs would find ENCODER unset.
            ENCODER = new SelvoTor();
        }

        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
            /// <summary>
            /// Only forwards the caller to the base structure.
            /// </summary>
            public SplusNVRAM(SplusObject caller) : base(caller)
            {
            }
        }
    }
}
