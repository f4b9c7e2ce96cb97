using System.IO;
using UserModule_MELDEFEN_DECODER_CONTROL;
using Xunit;

namespace MeldeFen.Tests
{
    public class DecoderTests
    {
        static Rig Decoder(bool withDevice = true)
        {
            return new Rig("Dec", withDevice).Start<UserModuleClass_MELDEFEN_DECODER_CONTROL>();
        }

        [Fact]
        public void EnableShowsCurrentSourceAndList()
        {
            using (var rig = Decoder())
            {
                rig.Apply("ENABLE 1");
                Assert.Equal("1", rig.Out("ENABLED"));
                // Enabling asks for the current source first, then the list, and sends nothing
                // else.
                Assert.Equal(new[] { rig.Request("GET", "/connectTo"), rig.Request("GET", "/List") }, rig.Received);
                Assert.Equal("STUDIO-PC (Camera 1)", rig.Out("CURRENTNAME"));
                Assert.Equal("STUDIO-PC (Camera 2)", rig.Out("NAMES[2]"));
                Assert.Equal("LOBBY (Screen)", rig.Out("NAMES[4]"));
                Assert.Equal("4", rig.Out("LISTLENGTH"));
                rig.Apply("ENABLE 0");
                Assert.Equal("0", rig.Out("ENABLED"));
            }
        }

        [Fact]
        public void GetListFollowsTheDevice()
        {
            using (var rig = Decoder())
            {
                rig.Apply("GETLIST pulse");
                Assert.Equal("4", rig.Out("LISTLENGTH"));
                File.WriteAllText(rig.SourcesFile, "{\"NEW (One)\": \"a\", \"NEW (Two)\": \"b\"}");
                rig.Apply("REFRESHLIST pulse");
                rig.Apply("GETLIST pulse");
                // Removing " port" turns "GET <port> /List" into "GET /List", so only method and
                // path are compared; REFRESHLIST sends /Refresh without fetching the list again.
                Assert.Equal(new[] { "GET /List", "GET /Refresh", "GET /List" }, rig.Received.ConvertAll(r => r.Replace(" " + rig.ControlPort, "")));
                Assert.Equal("NEW (Two)", rig.Out("NAMES[2]"));
                Assert.Equal("2", rig.Out("LISTLENGTH"));
            }
        }

        [Fact]
        public void SearchFiltersCaseSensitivelyAndBlanksTheRowsAfter()
        {
            using (var rig = Decoder())
            {
                rig.Apply("ENABLE 1");
                // The matches fill the first rows, and rows 3 and 4 are set to empty rather than
                // left holding the old names.
                rig.Apply("SEARCH Camera");
                Assert.Equal("STUDIO-PC (Camera 2)", rig.Out("NAMES[2]"));
                Assert.Equal("", rig.Out("NAMES[3]"));
                Assert.Equal("", rig.Out("NAMES[4]"));
                Assert.Equal("2", rig.Out("LISTLENGTH"));
                // The lower-case term matches nothing, so the length is 0 and row 1 is blanked
                // too.
                rig.Apply("SEARCH camera");
                Assert.Equal("", rig.Out("NAMES[1]"));
                Assert.Equal("0", rig.Out("LISTLENGTH"));
                rig.Apply("SEARCH");
                Assert.Equal("LOBBY (Screen)", rig.Out("NAMES[4]"));
                Assert.Equal("4", rig.Out("LISTLENGTH"));
            }
        }

        [Fact]
        public void SelectionConnectsToTheShownRow()
        {
            using (var rig = Decoder())
            {
                rig.Apply("ENABLE 1");
                rig.Apply("SEARCH (Screen)");
                // Row 0 sends no request: the count stays at the two made by ENABLE.
                rig.Apply("SELECTION 0");
                Assert.Equal(2, rig.Received.Count);
                // Row 1 refers to the filtered list, so it connects to "LOBBY (Screen)", row 4 of
                // the full list, and the feedback echoes the row number.
                rig.Apply("SELECTION 1");
                Assert.Equal(rig.Request("POST", "/connectTo", "{\"sourceName\":\"LOBBY (Screen)\"}"), rig.Received[2]);
                Assert.Equal("1", rig.Out("SELECTION_FB"));
                Assert.Equal("LOBBY (Screen)", rig.Out("CURRENTNAME"));
            }
        }

        [Fact]
        public void NameSelectConnectsByName()
        {
            using (var rig = Decoder())
            {
                // Works without ENABLE; the name is posted as given and shown as current.
                rig.Apply("NAMESELECT GRAPHICS (Output)");
                Assert.Equal(new[] { rig.Request("POST", "/connectTo", "{\"sourceName\":\"GRAPHICS (Output)\"}") }, rig.Received);
                Assert.Equal("GRAPHICS (Output)", rig.Out("CURRENTNAME"));
            }
        }

        [Fact]
        public void SetEncodeAndSetDecodeSwitchTheOperationMode()
        {
            using (var rig = Decoder())
            {
                rig.Apply("SETENCODE pulse");
                rig.Apply("SETDECODE pulse");
                Assert.Equal(new[] { rig.Request("POST", "/operationmode", "{\"mode\":\"encode\"}"), rig.Request("POST", "/operationmode", "{\"mode\":\"decode\"}") }, rig.Received);
            }
        }

        [Fact]
        public void DeviceCommandsReachTheirEndpoints()
        {
            using (var rig = Decoder())
            {
                rig.Apply("RESETLIST pulse");
                rig.Apply("RESTART pulse");
                rig.Apply("REBOOT pulse");
                Assert.Equal(new[] { rig.Request("GET", "/Reset"), rig.Request("GET", "/Restart"), rig.Request("GET", "/Reboot") }, rig.Received);
            }
        }

        [Fact]
        public void NoDeviceAnswering_TheModuleLogsAndKeepsRunning()
        {
            // With nothing listening, ENABLE's requests fail, yet the host reports no error and
            // ENABLED is still set, while CURRENTNAME is never written, so Out gives null rather
            // than an empty string.
            using (var rig = Decoder(withDevice: false))
            {
                rig.Apply("ENABLE 1");
                Assert.Equal("1", rig.Out("ENABLED"));
                Assert.Null(rig.Out("CURRENTNAME"));
                rig.Apply("ENABLE 0");
                Assert.Equal("0", rig.Out("ENABLED"));
            }
        }
    }
}
