/*
 * Facade that owns one MeldeFenTransport and the decoder, encoder and camera objects built around
 * it, forwarding each public call to one of them. init must run first, since every other method
 * uses the objects it creates. Most numeric camera settings are range-checked here, and a value
 * outside its range is only logged and never sent. Preset saves and recalls are echoed through the
 * UpdatePreset callback, and transport feedback is printed to the console.
 */
using System;
using System.Collections.Generic;
using Crestron.SimplSharp;

namespace MeldeFen
{
    public class SelvoTor
    {
        MeldeFenTransport Transport;

        private MeldefenCamera Camera;

        private MeldefenDecoder Decoder;
        private MeldefenEncoder Encoder;

        /// <summary>
        /// Only these twelve names are accepted by ColorMatrix; ColorGain and HuePhase reach
        /// Camera.ColorMatrix through their own methods and skip this list.
        /// </summary>
        private List<String> _validColorMatrix = new List<String> { "BlueGain", "BlueHue", "CyanGain", "CyanHue", "GreenGain", "GreenHue", "MagentaGain", "MagentaHue", "RedGain", "RedHue", "YellowGain", "YellowHue" };

        /// <summary>
        /// Upper bound for ExposureGainLevel, starting at 15 and replaced whenever
        /// ExposureGainLimit accepts a value. For example, after a gain limit of 8, a gain level of
        /// 10 is rejected.
        /// </summary>
        private int _gainLimit = 15;

        /// <summary>
        /// Called with the preset number after SavePreset or RecallPreset sends it.
        /// </summary>
        public delegate void PresetFunction(ushort preset);
        /// <summary>
        /// Left null unless a caller assigns it; the preset methods check for null before invoking
        /// it.
        /// </summary>
        public PresetFunction UpdatePreset { get; set; }

        /// <summary>
        /// Transport is created first because the decoder, encoder and camera are all given that
        /// same instance, and its Feedback is wired to the console printer below.
        /// </summary>
        public void init(string ip, ushort port, ushort ptzport)  {
            Transport = new MeldeFenTransport(ip,port) { Feedback = Feedback };
            Decoder = new MeldefenDecoder() { Transport = Transport };
            Encoder = new MeldefenEncoder() { Transport = Transport };
            Camera = new MeldefenCamera(ptzport) { Transport = Transport };
        }

        public void DecoderCommand(string instance, string command)
        {
            CrestronConsole.PrintLine("sendng command: {0}", command);
            Decoder.Send(instance, command);
        }

        public void SetMode(string instance, string mode)
        {
            Decoder.SetMode(instance, mode);
        }

        public void SetInt(string key, ushort value)
        {
            CrestronConsole.PrintLine("SetInt: {0}", value);
            Encoder.SetIntValue(key, value);
        }

        public void SetString(string key, string value)
        {
            Encoder.SetStringValue(key, value);
        }

        public void EncoderInit()
        {
            Encoder.init();
        }

        public void GetEncoderData(string instance)
        {
            // The endpoint name is fixed here, so callers only choose the instance.
            Encoder.GetEncoderSetup(instance, "encodesetup");
        }
        
        public void EncoderUpdate(string instance)
        {
            Encoder.SetEncoderData(instance);
        }

        public void Search(string instance, string text)
        {
            Decoder.Search(instance, text);
        }

        public void Select(string instance, ushort idx) {
            Decoder.Select(instance, idx);
        }

        public void NameSelect(string instance, string name) {
            Decoder.NameSelect(instance, name);
        }

        /// <summary>
        /// Only logs the preset number; nothing is sent to the camera.
        /// </summary>
        public void CameraCommand(string instance, ushort preset)
        {
            CrestronConsole.PrintLine("PRESET: {0}", preset);
        }

        /// <summary>
        /// Direction strings for pan/tilt, zoom and focus are passed through unchecked under their
        /// fixed keys.
        /// </summary>
        public void PanTilt(string instance, string direction)
        {
            Camera.PTZString(instance, "PanTilt", direction);
        }

        public void PTZZoom(string instance, string direction)
        {
            Camera.PTZString(instance, "Zoom", direction);
        }

        public void PTZFocus(string instance, string direction)
        {
            Camera.PTZString(instance, "FocusMode", direction);
        }

        public void PTZSavePreset(string instance, ushort number)
        {
            Camera.PTZNumber(instance, "Save-Preset", number);
        }

        public void PTZRecallPreset(string instance, ushort number)
        {
            Camera.PTZNumber(instance, "Recall-Preset", number);
        }

        public void PTZMenu(string instance, string state)
        {
            // The comparison with "On" is exact and case-sensitive, as in every on/off method
            // here, so "on" or any other text sends false.
            Camera.PTZBool(instance, state == "On");
        }

        public void PTZReset(string instance)
        {
            Camera.PTZReset(instance);
        }

        public void PTZPanSpeed(string instance, ushort speed)
        {
            Camera.PTZSetupNumber(instance, "PanSpeed", speed);
        }

        public void PTZZoomSpeed(string instance, ushort speed)
        {
            Camera.PTZSetupNumber(instance, "ZoomSpeed", speed);
        }

        public void PTZFreed(string instance, string state)
        {
            Camera.PTZSetupBool(instance, state == "On");
        }

        public void PTZFreedIP(string instance, string ip)
        {
            Camera.PTZSetupString(instance, "FreedIpAddr", ip);
        }

        public void PTZFreedPort(string instance, ushort port)
        {
            Camera.PTZSetupNumber(instance, "FreedPort", port);
        }

        public void ColorMatrix(string instance, string type, ushort value)
        {
            // value is unsigned, so the lower test can never reject and only values above 64 are
            // turned away.
            if (value < 0 || value > 64)
            {
                CrestronConsole.PrintLine("ColorMatrix value {0} for {1} is out of range (must be between {2} and {3})", value, type, 0, 64);
            }
            else if (!_validColorMatrix.Contains(type))
            {
                CrestronConsole.PrintLine("ColorMatrix type {0} is not valid", type);
            }
            else
            {
                Camera.ColorMatrix(instance, type, value);
            }
        }

        public void ColorGain(string instance, ushort value)
        {
            if (value < 0 || value > 255)
            {
                CrestronConsole.PrintLine("ColorGain value {0} is out of range (must be between {1} and {2})", value, 0, 255);
            }
            else
            {
                Camera.ColorMatrix(instance, "ColorGain", value);
            }
        }

        public void HuePhase(string instance, ushort value)
        {
            if (value < 0 || value > 255)
            {
                CrestronConsole.PrintLine("HuePhase value {0} is out of range (must be between {1} and {2})", value, 0, 255);
            }
            else
            {
                Camera.ColorMatrix(instance, "HuePhase", value);
            }
        }

        public void AdvancedHighResolution(string instance, string state)
        {
            Camera.AdvancedBool(instance, "HighResolution", state == "On");
        }

        public void AdvancedVideoEnhancement(string instance, string state)
        {
            Camera.AdvancedBool(instance, "VideoEnhancement", state == "On");
        }

        /// <summary>
        /// Both the setting name and the value go to the camera without any range or name check.
        /// </summary>
        public void Advanced(string instance, string type, ushort value)
        {
            Camera.AdvancedNumber(instance, type, value);
        }

        public void ExposureMode(string instance, ushort value)
        {
            if (value < 1 || value > 5)
            {
                CrestronConsole.PrintLine("Exposure value {0} is out of range (must be between {1} and {2})", value, 1, 5);
            }
            else
            {
                Camera.ExposureNumber(instance, "ExpMode", value);
            }
        }

        public void ExposureCompensationLevel(string instance, ushort value)
        {
            if (value < 0 || value > 14)
            {
                CrestronConsole.PrintLine("Exposure Compensation Level value {0} is out of range (must be between {1} and {2})", value, 0, 14);
            }
            else
            {
                Camera.ExposureNumber(instance, "ExpCompLevel", value);
            }
        }

        public void ExposureCompensationResponse(string instance, ushort value)
        {
            if (value < 1 || value > 48)
            {
                CrestronConsole.PrintLine("Exposure Compensation Response value {0} is out of range (must be between {1} and {2})", value, 1, 48);
            }
            else
            {
                Camera.ExposureNumber(instance, "AeResponse", value);
            }
        }

        public void ExposureBrightness(string instance, ushort value)
        {
            // Accepts 0 or 5 to 31, so 3 is rejected while 0 and 12 are sent.
            if ((value < 5 || value > 31) && value != 0)
            {
                CrestronConsole.PrintLine("Exposure Brightness value {0} is out of range (must be between {1} and {2} or 0)", value, 5, 31);
            }
            else
            {
                Camera.ExposureNumber(instance, "BrightLevel", value);
            }
        }

        public void ExposureSlowShutterLimit(string instance, ushort value)
        {
            if (value < 1 || value > 6)
            {
                CrestronConsole.PrintLine("Exposure Brightness value {0} is out of range (must be between {1} and {2})", value, 1, 6);
            }
            else
            {
                Camera.ExposureNumber(instance, "SlowShutterLimit", value);
            }
        }

        public void ExposureGainLevel(string instance, ushort value)
        {
            // Checks against the current gain limit rather than a fixed bound.
            if (value < 1 || value > _gainLimit)
            {
                CrestronConsole.PrintLine("Exposure Brightness value {0} is out of range (must be between {1} and {2})", value, 1, _gainLimit);
            }
            else
            {
                Camera.ExposureNumber(instance, "GainLevel", value);
            }
        }

        public void ExposureGainLimit(string instance, ushort value)
        {
            if (value < 4 || value > 15)
            {
                CrestronConsole.PrintLine("Exposure Brightness value {0} is out of range (must be between {1} and {2})", value, 4, 15);
            }
            else
            {
                // The new limit is stored before the camera call, so later gain-level checks use
                // it even if the send itself fails.
                _gainLimit = value;
                Camera.ExposureNumber(instance, "GainLimit", value);
            }
        }

        public void ExposureIrisLevel(string instance, ushort value)
        {
            // Accepts 0 or 5 to 17, in the same way as brightness.
            if ((value < 5 || value > 17) && value != 0)
            {
                CrestronConsole.PrintLine("Exposure Iris Level value {0} is out of range (must be between {1} and {2} or 0)", value, 5, 17);
            }
            else
            {
                Camera.ExposureNumber(instance, "IrisLevel", value);
            }
        }

        public void ExposureShutterSpeed(string instance, ushort value)
        {
            if (value < 0 || value > 33)
            {
                CrestronConsole.PrintLine("Exposure Shutter Speed value {0} is out of range (must be between {1} and {2})", value, 0, 33);
            }
            else
            {
                Camera.ExposureNumber(instance, "ShutterSpeed", value);
            }
        }

        public void ExposureHighSensitivity(string instance, string state)
        {
            Camera.ExposureBool(instance, "HighSensitivity", state == "On");
        }

        public void ExposureSlowShutter(string instance, string state)
        {
            Camera.ExposureBool(instance, "SlowShutterEn", state == "On");
        }

        public void ExposureCompensation(string instance, string state)
        {
            Camera.ExposureBool(instance, "ExpCompEn", state == "On");
        }

        /// <summary>
        /// Presets 1 to 9 only. After Camera.SavePreset returns, the same number is echoed to
        /// UpdatePreset.
        /// </summary>
        public void SavePreset(ushort value)
        {
            if (value < 1 || value > 9)
            {
                CrestronConsole.PrintLine("Preset value {0} is out of range (must be between {1} and {2})", value, 1, 9);
            }
            else
            {
                Camera.SavePreset(value);
                if (UpdatePreset != null)
                    UpdatePreset(value);
            }
        }

        /// <summary>
        /// Same 1 to 9 range and UpdatePreset echo as SavePreset, calling Camera.RecallPreset
        /// instead.
        /// </summary>
        public void RecallPreset(ushort value)
        {
            if (value < 1 || value > 9)
            {
                CrestronConsole.PrintLine("Preset value {0} is out of range (must be between {1} and {2})", value, 1, 9);
            }
            else
            {
                Camera.RecallPreset(value);
                if (UpdatePreset != null)
                    UpdatePreset(value);
            }
        }

        public void SetLabel(string label)
        {
        }

        /// <summary>
        /// Given to the transport in init as its Feedback handler, so transport messages end up on
        /// the console.
        /// </summary>
        void Feedback(string fb) {
            CrestronConsole.PrintLine("Feedback: {0}", fb);
        }
    }
}
