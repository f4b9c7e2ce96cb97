using UserModule_MELDEFEN_ENCODER_SETUP;
using Xunit;

namespace MeldeFen.Tests
{
    public class EncoderTests
    {
        static Rig Encoder(bool withDevice = true)
        {
            return new Rig("Enc", withDevice).Start<UserModuleClass_MELDEFEN_ENCODER_SETUP>();
        }

        [Fact]
        public void EnableShowsTheDeviceSettings()
        {
            using (var rig = Encoder())
            using (var other = Encoder())
            {
                // Changed before ENABLE so the feedback must come from the values read from the
                // device.
                rig.Device.Encoder["LoopTally"] = "LoopTallyEn";
                rig.Device.Encoder["NDIGroup"] = "NDIGroupEn";
                rig.Device.Encoder["StreamToNetwork"] = "Off";
                rig.Apply("ENABLE 1");
                Assert.Equal(new[] { rig.Request("GET", "/encodesetup") }, rig.Received);
                var expected = new[]
                {
                    "ENABLE_FB 1", "STREAMON_FB 0", "STREAMOFF_FB 1", "BANDWIDTHNDI_FB 1", "BANDWIDTHSELECT_FB 120", "NDIGROUP_FB 1",
                    "NDIGROUPNAME_FB public", "NDIAUDIOMAIN_FB 1", "BLACKSCREENSAVER_FB 1", "LOOPTALLY_FB 1", "TALLY_OFF_FB 1",
                    "VIDEOCSC_NOCSC_FB 1", "VIDEOSAMPLERATE_FB 422", "COLORDEPTH_FB 8", "VIDEOFORMAT_FB 1080p60", "STREAMNAME_FB MeldeFen"
                };
                foreach (var item in expected)
                    Assert.Equal(item, item.Split(' ')[0] + " " + (rig.Out(item.Split(' ')[0]) ?? "0"));
                rig.Apply("ENABLE 0");
                Assert.Equal("0", rig.Out("ENABLE_FB"));
                // Another instance, on another encoder, keeps its own feedback.
                Assert.Null(other.Out("STREAMNAME_FB"));
            }
        }

        [Fact]
        public void SettingsAreSentWholeAndTheFeedbackFollows()
        {
            using (var rig = Encoder())
            {
                rig.Apply("ENABLE 1");
                // COLORDEPTH and STREAMNAME only change stored values: Received[1] is the first
                // POST, made by the screensaver pulse, and it already carries 12bit and Studio
                // with every other field.
                rig.Apply("COLORDEPTH 12");
                rig.Apply("STREAMNAME Studio");
                rig.Apply("MELDEFENSCREENSAVER pulse");
                Assert.Equal(rig.Request("POST", "/encodesetup", "{\"BandwidthMode\":\"NDIManaged\",\"BandwidthSelect\":120,\"ColorBitDepth\":\"12bit\",\"GenLock\":\"Off\",\"ChNum\":1,\"NDIAudio\":\"NDIAudioMain\",\"NDIGroup\":\"NDIGroupDis\",\"NDIGroupName\":\"public\",\"LoopTally\":\"LoopTallyDis\",\"ScreenSaverMode\":\"MeldeFenSS\",\"StreamName\":\"Studio\",\"StreamToNetwork\":\"On\",\"TallyMode\":\"TallyOff\",\"VideoCSC\":\"NoCSC\",\"VideoFormat\":\"1080p60\",\"VideoSampleRate\":422}"), rig.Received[1]);
                Assert.Equal("12", rig.Out("COLORDEPTH_FB"));
                Assert.Equal("1", rig.Out("MELDEFENSCREENSAVER_FB"));
                // Choosing the MeldeFen screensaver clears the black-screen feedback, both being
                // one ScreenSaverMode value.
                Assert.Equal("0", rig.Out("BLACKSCREENSAVER_FB"));
                Assert.Equal("Studio", rig.Out("STREAMNAME_FB"));
                rig.Apply("STREAMOFF pulse");
                Assert.Equal("1", rig.Out("STREAMOFF_FB"));
                Assert.Equal("0", rig.Out("STREAMON_FB"));
                Assert.Equal("Off", (string)rig.Device.Encoder["StreamToNetwork"]);
                Assert.Equal("12bit", (string)rig.Device.Encoder["ColorBitDepth"]);
            }
        }

        [Fact]
        public void OutOfRangeColorDepthAndBandwidthAreNotStored()
        {
            using (var rig = Encoder())
            {
                rig.Apply("ENABLE 1");
                // 9 is not a valid depth, and 361 and 59 are outside the accepted bandwidth, so
                // the next POST still carries 120 and 8bit; 60 is accepted.
                rig.Apply("COLORDEPTH 9");
                rig.Apply("BANDWIDTHSELECT 361");
                rig.Apply("BANDWIDTHSELECT 59");
                rig.Apply("UPDATE pulse");
                Assert.Contains("\"BandwidthSelect\":120,\"ColorBitDepth\":\"8bit\"", rig.Received[1]);
                rig.Apply("BANDWIDTHSELECT 60");
                rig.Apply("UPDATE pulse");
                Assert.Contains("\"BandwidthSelect\":60,", rig.Received[2]);
            }
        }

        [Fact]
        public void AnIncompleteConfigurationIsNotSent()
        {
            using (var rig = Encoder(withDevice: false))
            {
                rig.Apply("ENABLE 1");
                rig.Device.Start();
                rig.Apply("STREAMON pulse");
                rig.Apply("UPDATE pulse");
                Assert.Empty(rig.Received);
                Assert.Null(rig.Out("STREAMON_FB"));
            }
        }
    }
}
