using MeldeFen.Device;
using UserModule_MELDEFEN_CAMERA_PRESETS;
using Xunit;

namespace MeldeFen.Tests
{
    public class CameraTests
    {
        /// <summary>
        /// Each call builds a new Rig, so each test starts from an instance of its own, and the
        /// using blocks dispose it at the end.
        /// </summary>
        static Rig Camera()
        {
            return new Rig("Cam").Start<UserModuleClass_MELDEFEN_CAMERA_PRESETS>();
        }

        /// <summary>
        /// A push raises ENABLED to "1" and the release brings it back to "0"; Out gives the value
        /// as text.
        /// </summary>
        [Fact]
        public void EnableRaisesEnabledAndReleaseLowersIt()
        {
            using (var rig = Camera())
            {
                rig.Apply("ENABLE 1");
                Assert.Equal("1", rig.Out("ENABLED"));
                rig.Apply("ENABLE 0");
                Assert.Equal("0", rig.Out("ENABLED"));
            }
        }

        /// <summary>
        /// Each of the eight direction pushes sends one request at once, and the stop push adds a
        /// ninth; releasing a direction sends its stop only later.
        /// </summary>
        [Fact]
        public void PanTiltMovesOnPushAndStopsAfterRelease()
        {
            using (var rig = Camera())
            {
                // The input name is built from the body value, so "upleft" drives PANTILT_UPLEFT
                // and must arrive as {"PanTilt":"upleft"} on the PTZ port.
                foreach (var direction in new[] { "up", "down", "left", "right", "upleft", "upright", "downleft", "downright" })
                {
                    rig.Apply("PANTILT_" + direction.ToUpper() + " 1");
                    Assert.Equal(rig.Request("POST", "/meldefenptz", "{\"PanTilt\":\"" + direction + "\"}", ptz: true), rig.Received[rig.Received.Count - 1]);
                }
                var stop = rig.Request("POST", "/meldefenptz", "{\"PanTilt\":\"stop\"}", ptz: true);
                rig.Apply("PANTILT_STOP 1");
                // The eight direction requests fill indices 0 to 7, so the stop push is the entry
                // at index 8.
                Assert.Equal(stop, rig.Received[8]);
                rig.Apply("PANTILT_DOWNRIGHT 0");
                // Right after the release the count is still 9, because its stop is not sent at
                // once.
                Assert.Equal(9, rig.Received.Count);
                // The second stop is the delayed one from the release, and the value WaitFor gives
                // for it must lie between 100 and 5000.
                Assert.InRange(rig.WaitFor(stop, 2), 100, 5000);
            }
        }

        [Fact]
        public void ZoomMovesOnPushAndStopsLater()
        {
            using (var rig = Camera())
            {
                rig.Apply("ZOOM_TELE 1");
                // After the push, the tele request is the only one received.
                Assert.Equal(new[] { rig.Request("POST", "/meldefenptz", "{\"Zoom\":\"tele\"}", ptz: true) }, rig.Received);
                var stop = rig.Request("POST", "/meldefenptz", "{\"Zoom\":\"stop\"}", ptz: true);
                rig.Apply("ZOOM_TELE 0");
                // The release's stop comes only after a delay, so it is awaited with WaitFor
                // rather than read from Received.
                Assert.InRange(rig.WaitFor(stop), 100, 5000);
                rig.Apply("ZOOM_STOP 1");
                // The explicit ZOOM_STOP push gives the second stop request.
                Assert.InRange(rig.WaitFor(stop, 2), 100, 5000);
            }
        }

        /// <summary>
        /// Each row is one input line and the single request it must cause; rows marked true expect
        /// the PTZ port, the others the control port. Bodies to /meldefencmsetup carry JSON numbers
        /// ("BlueGain":12), while the other endpoints take strings ("GammaOffset":"7"), so a change
        /// of type fails the match. BRIGHTNESS_HIGH is a push that sends CompLevel "3".
        /// </summary>
        [Theory]
        [InlineData("FOCUS_MANUAL 1", "/meldefenptz", "{\"FocusMode\":\"Manual\"}", true)]
        [InlineData("MENU_ON 1", "/meldefenptz", "{\"Menu\":\"On\"}", true)]
        [InlineData("RESET_IMAGE 1", "/meldefenptz", "{\"ResetImage\":\"ResetImage\"}", true)]
        [InlineData("FREED_OFF 1", "/meldefenptzsetup", "{\"Freed\":\"Off\"}", false)]
        [InlineData("HIGH_RESOLUTION_ON 1", "/meldefenadvancesetup", "{\"HighResolution\":\"On\"}", false)]
        [InlineData("BRIGHTNESS_HIGH 1", "/meldefenadvancesetup", "{\"CompLevel\":\"3\"}", false)]
        [InlineData("GAMMA_OFFSET 7", "/meldefenadvancesetup", "{\"GammaOffset\":\"7\"}", false)]
        [InlineData("SLOW_SHUTTER_ON 1", "/meldefenexpsetup", "{\"SlowShutterEn\":\"On\"}", false)]
        [InlineData("SHUTTER_SPEED 20", "/meldefenexpsetup", "{\"ShutterSpeed\":\"20\"}", false)]
        [InlineData("EXPOSURE_COMPENSATION_LEVEL 7", "/meldefenexpsetup", "{\"ExpCompLevel\":\"7\"}", false)]
        [InlineData("BLUE_GAIN 12", "/meldefencmsetup", "{\"BlueGain\":12}", false)]
        [InlineData("HUE_PHASE 200", "/meldefencmsetup", "{\"HuePhase\":200}", false)]
        [InlineData("CYAN_GAIN 20", "/meldefencmsetup", "{\"CyanGain\":20}", false)]
        [InlineData("GREEN_HUE 30", "/meldefencmsetup", "{\"GreenHue\":30}", false)]
        public void EachSettingReachesItsEndpoint(string line, string path, string body, bool ptz)
        {
            using (var rig = Camera())
            {
                rig.Apply(line);
                Assert.Equal(new[] { rig.Request("POST", path, body, ptz) }, rig.Received);
            }
        }

        /// <summary>
        /// Each case is "SIGNAL value flag": y means exactly one new request, n means none. Some
        /// ranges have a gap: EXPOSURE_BRIGHTNESS takes 0 and 5 to 31 but not 4, and IRIS_LEVEL
        /// takes 0 and 5 to 17 but not 4. All cases share one rig, and the GAIN_LEVEL cases come
        /// before any GAIN_LIMIT, so no limit has been accepted when they run (see the next test).
        /// </summary>
        [Fact]
        public void ValuesJustInsideARangeAreSentAndJustOutsideOnlyLogged()
        {
            var cases = new[]
            {
                "GAIN_LEVEL 1 y", "GAIN_LEVEL 15 y", "GAIN_LEVEL 0 n", "GAIN_LEVEL 16 n",
                "EXPOSURE_MODE 1 y", "EXPOSURE_MODE 5 y", "EXPOSURE_MODE 0 n", "EXPOSURE_MODE 6 n",
                "EXPOSURE_COMPENSATION_LEVEL 14 y", "EXPOSURE_COMPENSATION_LEVEL 15 n",
                "AUTO_EXPOSURE_RESPONSE 1 y", "AUTO_EXPOSURE_RESPONSE 48 y", "AUTO_EXPOSURE_RESPONSE 0 n", "AUTO_EXPOSURE_RESPONSE 49 n",
                "EXPOSURE_BRIGHTNESS 0 y", "EXPOSURE_BRIGHTNESS 4 n", "EXPOSURE_BRIGHTNESS 5 y", "EXPOSURE_BRIGHTNESS 31 y", "EXPOSURE_BRIGHTNESS 32 n",
                "SLOW_SHUTTER_LIMIT 1 y", "SLOW_SHUTTER_LIMIT 6 y", "SLOW_SHUTTER_LIMIT 0 n", "SLOW_SHUTTER_LIMIT 7 n",
                "IRIS_LEVEL 0 y", "IRIS_LEVEL 4 n", "IRIS_LEVEL 5 y", "IRIS_LEVEL 17 y", "IRIS_LEVEL 18 n",
                "SHUTTER_SPEED 33 y", "SHUTTER_SPEED 34 n",
                "GAIN_LIMIT 4 y", "GAIN_LIMIT 15 y", "GAIN_LIMIT 3 n", "GAIN_LIMIT 16 n",
                "YELLOW_HUE 64 y", "YELLOW_HUE 65 n", "COLOR_GAIN 255 y", "COLOR_GAIN 256 n",
                "HUE_PHASE 255 y", "HUE_PHASE 256 n"
            };
            using (var rig = Camera())
            {
                foreach (var item in cases)
                {
                    var parts = item.Split(' ');
                    var before = rig.Received.Count;
                    // The flag is dropped, and only the signal and its value are applied.
                    rig.Apply(parts[0] + " " + parts[1]);
                    // The case string is the assertion message, so a failure names the value that
                    // broke.
                    Assert.True(rig.Received.Count == before + (parts[2] == "y" ? 1 : 0), item);
                }
            }
        }

        /// <summary>
        /// GAIN_LIMIT 8 is accepted and 3 is rejected for being below 4, so the limit stays 8.
        /// GAIN_LEVEL 9 is above it and sends nothing, and 8 is sent, giving exactly these two
        /// requests on the control port.
        /// </summary>
        [Fact]
        public void GainLevelFollowsTheLastAcceptedGainLimit()
        {
            using (var rig = Camera())
            {
                rig.Apply("GAIN_LIMIT 8");
                rig.Apply("GAIN_LIMIT 3");
                rig.Apply("GAIN_LEVEL 9");
                rig.Apply("GAIN_LEVEL 8");
                Assert.Equal(new[] { rig.Request("POST", "/meldefenexpsetup", "{\"GainLimit\":\"8\"}"), rig.Request("POST", "/meldefenexpsetup", "{\"GainLevel\":\"8\"}") }, rig.Received);
            }
        }

        /// <summary>
        /// Preset 4 is saved and preset 9 recalled, each setting PRESET_FB. A save of preset 10 and
        /// a load of preset 0 send nothing and leave PRESET_FB at 9, so only two requests reach the
        /// device.
        /// </summary>
        [Fact]
        public void PresetsAreSavedAndRecalledAndTheFeedbackFollows()
        {
            using (var rig = Camera())
            {
                rig.Apply("PRESET 4");
                rig.Apply("PRESET_SAVE pulse");
                Assert.Equal("4", rig.Out("PRESET_FB"));
                rig.Apply("PRESET 9");
                rig.Apply("PRESET_LOAD pulse");
                Assert.Equal("9", rig.Out("PRESET_FB"));
                rig.Apply("PRESET 10");
                rig.Apply("PRESET_SAVE pulse");
                rig.Apply("PRESET 0");
                rig.Apply("PRESET_LOAD pulse");
                Assert.Equal("9", rig.Out("PRESET_FB"));
                Assert.Equal(new[] { rig.Request("POST", "/save", "{\"Preset\":\"Preset-4\"}"), rig.Request("POST", "/recall", "{\"Preset\":\"Preset-9\"}") }, rig.Received);
            }
        }

        [Fact]
        public void DynamicAndFreedIpRetargetAndEmptyGoesBack()
        {
            using (var rig = Camera())
            {
                // Same ports on another loopback address, so the expected lines built by
                // rig.Request match both devices' records.
                var other = new DeviceStandIn("127.0.0.2", rig.ControlPort, rig.PtzPort, rig.SourcesFile);
                other.Start();
                try
                {
                    rig.Apply("DYNAMIC_IP 127.0.0.2");
                    rig.Apply("MENU_ON 1");
                    rig.Apply("DYNAMIC_IP");
                    rig.Apply("MENU_OFF 1");
                    rig.Apply("FREED_IP 127.0.0.2");
                    rig.Apply("FREED_ON 1");
                    Assert.Equal(new[] { rig.Request("POST", "/meldefenptz", "{\"Menu\":\"Off\"}", ptz: true) }, rig.Received);
                    Assert.Equal(new[] { rig.Request("POST", "/meldefenptz", "{\"Menu\":\"On\"}", ptz: true), rig.Request("POST", "/meldefenptzsetup", "{\"Freed\":\"On\"}") }, other.Requests);
                }
                finally
                {
                    // Stop runs in finally, so the second listener is closed even when an
                    // assertion fails.
                    other.Stop();
                }
            }
        }
    }
}
