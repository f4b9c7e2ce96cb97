/*
 * Connects a control-system module's signals to a camera object held in CAMERA. Digital pushes and
 * releases, analog changes and serial changes each reach their own handler, which passes a fixed
 * command word or the input's current value to one CAMERA method, in most cases together with the
 * module's instance name. LogosSplusInitialize creates and numbers the inputs, outputs and
 * parameters and attaches the handlers, and LogosSimplSharpInitialize creates CAMERA. FunctionMain
 * first waits for initialization to complete, then stores the instance name, registers UPDATESTATE
 * as CAMERA's preset callback and calls INIT to point CAMERA at the configured address and ports.
 * Releasing a pan/tilt or zoom button does not send a stop at once; it schedules a named wait
 * whose callback sends the stop shortly afterwards.
 */
using System;
using Crestron.Logos.SplusObjects;
using Amib.Threading.Internal;

namespace UserModule_MELDEFEN_CAMERA_PRESETS
{
    /// <summary>
    /// Module class run by the S+ runtime. The signal objects and CAMERA are created in the two
    /// initialize overrides rather than in the constructor, so the handlers below depend on both
    /// overrides having run before any signal event arrives.
    /// </summary>
    public class UserModuleClass_MELDEFEN_CAMERA_PRESETS : SplusObject
    {
        /// <summary>
        /// Index of each digital input within the module's digital input list. The numbers run 0 to
        /// 34 without gaps and are the keys passed to m_DigitalInputList.Add, so each input must
        /// keep a distinct index; adding an input means adding a new, unused index here.
        /// </summary>
        private const uint ENABLE__DigitalInput__ = 0u;
        private const uint PANTILT_UP__DigitalInput__ = 1u;
        private const uint PANTILT_DOWN__DigitalInput__ = 2u;
        private const uint PANTILT_LEFT__DigitalInput__ = 3u;
        private const uint PANTILT_RIGHT__DigitalInput__ = 4u;
        private const uint PANTILT_UPLEFT__DigitalInput__ = 5u;
        private const uint PANTILT_UPRIGHT__DigitalInput__ = 6u;
        private const uint PANTILT_DOWNLEFT__DigitalInput__ = 7u;
        private const uint PANTILT_DOWNRIGHT__DigitalInput__ = 8u;
        private const uint PANTILT_STOP__DigitalInput__ = 9u;
        private const uint ZOOM_TELE__DigitalInput__ = 10u;
        private const uint ZOOM_WIDE__DigitalInput__ = 11u;
        private const uint ZOOM_STOP__DigitalInput__ = 12u;
        private const uint FOCUS_AUTO__DigitalInput__ = 13u;
        private const uint FOCUS_MANUAL__DigitalInput__ = 14u;
        private const uint MENU_ON__DigitalInput__ = 15u;
        private const uint MENU_OFF__DigitalInput__ = 16u;
        private const uint FREED_ON__DigitalInput__ = 17u;
        private const uint FREED_OFF__DigitalInput__ = 18u;
        private const uint RESET_IMAGE__DigitalInput__ = 19u;
        private const uint HIGH_RESOLUTION_ON__DigitalInput__ = 20u;
        private const uint HIGH_RESOLUTION_OFF__DigitalInput__ = 21u;
        private const uint VIDEO_ENHANCEMENT_ON__DigitalInput__ = 22u;
        private const uint VIDEO_ENHANCEMENT_OFF__DigitalInput__ = 23u;
        private const uint EXPOSURE_COMPENSATION_ON__DigitalInput__ = 24u;
        private const uint EXPOSURE_COMPENSATION_OFF__DigitalInput__ = 25u;
        private const uint SLOW_SHUTTER_ON__DigitalInput__ = 26u;
        private const uint SLOW_SHUTTER_OFF__DigitalInput__ = 27u;
        private const uint BRIGHTNESS_LOW__DigitalInput__ = 28u;
        private const uint BRIGHTNESS_MED__DigitalInput__ = 29u;
        private const uint BRIGHTNESS_HIGH__DigitalInput__ = 30u;
        private const uint HIGH_SENSITIVITY_ON__DigitalInput__ = 31u;
        private const uint HIGH_SENSITIVITY_OFF__DigitalInput__ = 32u;
        private const uint PRESET_SAVE__DigitalInput__ = 33u;
        private const uint PRESET_LOAD__DigitalInput__ = 34u;
        /// <summary>
        /// Analog and serial inputs share one index space. The analog inputs take 0 to 26, and the
        /// two string inputs continue the same sequence at 27 and 28 (DYNAMIC_IP and FREED_IP). A
        /// new analog input inserted into this range would have to shift the string indexes so that
        /// no two inputs share a number.
        /// </summary>
        private const uint PRESET__AnalogSerialInput__ = 0u;
        private const uint BLUE_GAIN__AnalogSerialInput__ = 1u;
        private const uint BLUE_HUE__AnalogSerialInput__ = 2u;
        private const uint CYAN_GAIN__AnalogSerialInput__ = 3u;
        private const uint CYAN_HUE__AnalogSerialInput__ = 4u;
        private const uint GREEN_GAIN__AnalogSerialInput__ = 5u;
        private const uint GREEN_HUE__AnalogSerialInput__ = 6u;
        private const uint MAGENTA_GAIN__AnalogSerialInput__ = 7u;
        private const uint MAGENTA_HUE__AnalogSerialInput__ = 8u;
        private const uint RED_GAIN__AnalogSerialInput__ = 9u;
        private const uint RED_HUE__AnalogSerialInput__ = 10u;
        private const uint YELLOW_GAIN__AnalogSerialInput__ = 11u;
        private const uint YELLOW_HUE__AnalogSerialInput__ = 12u;
        private const uint COLOR_GAIN__AnalogSerialInput__ = 13u;
        private const uint HUE_PHASE__AnalogSerialInput__ = 14u;
        private const uint GAMMA_OFFSET__AnalogSerialInput__ = 15u;
        private const uint BRIGHTNESS_LEVEL__AnalogSerialInput__ = 16u;
        private const uint BRIGHTNESS_COMPENSATION__AnalogSerialInput__ = 17u;
        private const uint EXPOSURE_MODE__AnalogSerialInput__ = 18u;
        private const uint EXPOSURE_COMPENSATION_LEVEL__AnalogSerialInput__ = 19u;
        private const uint AUTO_EXPOSURE_RESPONSE__AnalogSerialInput__ = 20u;
        private const uint EXPOSURE_BRIGHTNESS__AnalogSerialInput__ = 21u;
        private const uint SLOW_SHUTTER_LIMIT__AnalogSerialInput__ = 22u;
        private const uint GAIN_LEVEL__AnalogSerialInput__ = 23u;
        private const uint GAIN_LIMIT__AnalogSerialInput__ = 24u;
        private const uint IRIS_LEVEL__AnalogSerialInput__ = 25u;
        private const uint SHUTTER_SPEED__AnalogSerialInput__ = 26u;
        private const uint DYNAMIC_IP__AnalogSerialInput__ = 27u;
        private const uint FREED_IP__AnalogSerialInput__ = 28u;
        /// <summary>
        /// The only digital output, registered under index 0 in m_DigitalOutputList; ENABLE's push
        /// and release handlers drive it to 1 and 0.
        /// </summary>
        private const uint ENABLED__DigitalOutput__ = 0u;
        /// <summary>
        /// The only analog output, index 0; UPDATESTATE writes the preset number reported back from
        /// CAMERA to it.
        /// </summary>
        private const uint PRESET_FB__AnalogSerialOutput__ = 0u;
        /// <summary>
        /// Parameter indexes start at 10, not 0. They are the keys used for m_ParameterList in
        /// LogosSplusInitialize and must match the parameter positions the module is configured
        /// with.
        /// </summary>
        private const uint CONTROL_PORT__Parameter__ = 10u;
        private const uint PTZ_PORT__Parameter__ = 11u;
        private const uint IP_ADDRESS__Parameter__ = 12u;

        /// <summary>
        /// Signal fields, one per index constant above, filled in LogosSplusInitialize. They stay
        /// null until that method has run.
        /// </summary>
        private DigitalInput ENABLE;
        private DigitalInput PANTILT_UP;
        private DigitalInput PANTILT_DOWN;
        private DigitalInput PANTILT_LEFT;
        private DigitalInput PANTILT_RIGHT;
        private DigitalInput PANTILT_UPLEFT;
        private DigitalInput PANTILT_UPRIGHT;
        private DigitalInput PANTILT_DOWNLEFT;
        private DigitalInput PANTILT_DOWNRIGHT;
        private DigitalInput PANTILT_STOP;
        private DigitalInput ZOOM_TELE;
        private DigitalInput ZOOM_WIDE;
        private DigitalInput ZOOM_STOP;
        private DigitalInput FOCUS_AUTO;
        private DigitalInput FOCUS_MANUAL;
        private DigitalInput MENU_ON;
        private DigitalInput MENU_OFF;
        private DigitalInput FREED_ON;
        private DigitalInput FREED_OFF;
        private DigitalInput RESET_IMAGE;
        private DigitalInput HIGH_RESOLUTION_ON;
        private DigitalInput HIGH_RESOLUTION_OFF;
        private DigitalInput VIDEO_ENHANCEMENT_ON;
        private DigitalInput VIDEO_ENHANCEMENT_OFF;
        private DigitalInput EXPOSURE_COMPENSATION_ON;
        private DigitalInput EXPOSURE_COMPENSATION_OFF;
        private DigitalInput SLOW_SHUTTER_ON;
        private DigitalInput SLOW_SHUTTER_OFF;
        private DigitalInput BRIGHTNESS_LOW;
        private DigitalInput BRIGHTNESS_MED;
        private DigitalInput BRIGHTNESS_HIGH;
        private DigitalInput HIGH_SENSITIVITY_ON;
        private DigitalInput HIGH_SENSITIVITY_OFF;
        private DigitalInput PRESET_SAVE;
        private DigitalInput PRESET_LOAD;
        /// <summary>
        /// PRESET has no change handler; its value is only read at the moment PRESET_SAVE or
        /// PRESET_LOAD is pushed. The other analog inputs each forward every change directly to
        /// CAMERA.
        /// </summary>
        private AnalogInput PRESET;
        private AnalogInput BLUE_GAIN;
        private AnalogInput BLUE_HUE;
        private AnalogInput CYAN_GAIN;
        private AnalogInput CYAN_HUE;
        private AnalogInput GREEN_GAIN;
        private AnalogInput GREEN_HUE;
        private AnalogInput MAGENTA_GAIN;
        private AnalogInput MAGENTA_HUE;
        private AnalogInput RED_GAIN;
        private AnalogInput RED_HUE;
        private AnalogInput YELLOW_GAIN;
        private AnalogInput YELLOW_HUE;
        private AnalogInput COLOR_GAIN;
        private AnalogInput HUE_PHASE;
        private AnalogInput GAMMA_OFFSET;
        private AnalogInput BRIGHTNESS_LEVEL;
        private AnalogInput BRIGHTNESS_COMPENSATION;
        private AnalogInput EXPOSURE_MODE;
        private AnalogInput EXPOSURE_COMPENSATION_LEVEL;
        private AnalogInput AUTO_EXPOSURE_RESPONSE;
        private AnalogInput EXPOSURE_BRIGHTNESS;
        private AnalogInput SLOW_SHUTTER_LIMIT;
        private AnalogInput GAIN_LEVEL;
        private AnalogInput GAIN_LIMIT;
        private AnalogInput IRIS_LEVEL;
        private AnalogInput SHUTTER_SPEED;
        /// <summary>
        /// String inputs that, when changed, re-run CAMERA.init with a new address. Both are
        /// created with a maximum length of 32.
        /// </summary>
        private StringInput DYNAMIC_IP;
        private StringInput FREED_IP;
        /// <summary>
        /// Mirrors MODULE_ENABLED so that the surrounding program can see the state that ENABLE
        /// last set.
        /// </summary>
        private DigitalOutput ENABLED;
        private AnalogOutput PRESET_FB;
        /// <summary>
        /// Camera object created in LogosSimplSharpInitialize. Every command handler and both wait
        /// callbacks call it, and FunctionMain sets its UpdatePreset delegate.
        /// </summary>
        private MeldeFen.SelvoTor CAMERA;
        /// <summary>
        /// Set to 0 in FunctionMain, and to 1 or 0 by ENABLE's push and release handlers.
        /// </summary>
        private ushort MODULE_ENABLED;
        /// <summary>
        /// Holds this module's instance name, up to 32 ASCII characters. FunctionMain fills it, and
        /// the handlers pass it as the first argument of most CAMERA calls.
        /// </summary>
        private CrestronString INSTANCENAME;
        /// <summary>
        /// Configuration values for the camera connection. INIT and the two IP change handlers pass
        /// CONTROL_PORT and PTZ_PORT to CAMERA.init together with whichever address is chosen.
        /// </summary>
        private UShortParameter CONTROL_PORT;
        private UShortParameter PTZ_PORT;
        private StringParameter IP_ADDRESS;
        /// <summary>
        /// Delegates for the two named waits, created once in LogosSplusInitialize so that SENDSTOP
        /// and SENDZOOMSTOP can hand the same delegate to CreateWait on each call.
        /// </summary>
        private SplusObject.WaitFunction __SPLS_TMPVAR__WAITLABEL_78___Callback;
        private SplusObject.WaitFunction __SPLS_TMPVAR__WAITLABEL_79___Callback;
        /// <summary>
        /// Non-volatile storage structure with no fields of its own. LogosSplusInitialize creates
        /// it and assigns it to the base NVRAM property.
        /// </summary>
        private SplusNVRAM _SplusNVRAM;

        /// <summary>
        /// Called once from FunctionMain. It points CAMERA at the IP_ADDRESS parameter and the two
        /// port parameters; later changes to DYNAMIC_IP or FREED_IP re-run the same call with their
        /// own address.
        /// </summary>
        private void INIT(SplusExecutionContext context)
        {
            context.SourceCodeLine = 129;
            CAMERA.init(IP_ADDRESS.ToString(), CONTROL_PORT.Value, PTZ_PORT.Value);
        }

        /// <summary>
        /// Delays the pan/tilt stop instead of sending it inside the release handler. The wait
        /// callback below sends the stop command once the wait expires.
        /// </summary>
        private void SENDSTOP(SplusExecutionContext context)
        {
            context.SourceCodeLine = 134;
            // S+ wait times count hundredths of a second, so 15 delays the stop by about 150 ms.
            // The wait label ties this request to callback 78.
            CreateWait("__SPLS_TMPVAR__WAITLABEL_78__", 15, __SPLS_TMPVAR__WAITLABEL_78___Callback);
        }

        /// <summary>
        /// Runs on a wait thread when the pan/tilt stop wait expires. It starts an S+ thread
        /// context from the Wait object, removes the wait from the active list, and then sends the
        /// "stop" word through CAMERA.PanTilt. Any exception is passed to ObjectCatchHandler, and
        /// ObjectFinallyHandler runs in every case.
        /// </summary>
        public void __SPLS_TMPVAR__WAITLABEL_78___CallbackFn(object stateInfo)
        {
            try
            {
                Wait wait = (Wait)stateInfo;
                SplusExecutionContext context = SplusThreadStartCode(wait);
                // The wait is removed from the list before the stop is sent, so the wait is no
                // longer in the active list while CAMERA.PanTilt runs.
                wait.RemoveFromList();
                context.SourceCodeLine = 136;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "stop");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler();
            }
        }

        /// <summary>
        /// The zoom counterpart of SENDSTOP. It is used both by the zoom release handlers and by
        /// the ZOOM_STOP push, so every zoom stop from this module is sent after the delay.
        /// </summary>
        private void SENDZOOMSTOP(SplusExecutionContext context)
        {
            context.SourceCodeLine = 142;
            // Same delay of 15 hundredths of a second (about 150 ms) as the pan/tilt stop, but
            // under its own label and callback. A pending zoom stop and a pending pan/tilt stop
            // are therefore separate waits.
            CreateWait("__SPLS_TMPVAR__WAITLABEL_79__", 15, __SPLS_TMPVAR__WAITLABEL_79___Callback);
        }

        /// <summary>
        /// Expiry callback for the zoom stop wait. It follows the same steps as the pan/tilt
        /// callback, but sends "stop" through CAMERA.PTZZoom.
        /// </summary>
        public void __SPLS_TMPVAR__WAITLABEL_79___CallbackFn(object stateInfo)
        {
            try
            {
                Wait wait = (Wait)stateInfo;
                SplusExecutionContext context = SplusThreadStartCode(wait);
                wait.RemoveFromList();
                context.SourceCodeLine = 144;
                CAMERA.PTZZoom(INSTANCENAME.ToString(), "stop");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler();
            }
        }

        /// <summary>
        /// Public callback that FunctionMain installs as CAMERA.UpdatePreset, so it runs on a
        /// thread started by CAMERA, not by a signal event. It logs the preset number it receives
        /// and copies it to PRESET_FB.
        /// </summary>
        public void UPDATESTATE(ushort MODULEPRESET)
        {
            try
            {
                // Uses the delegate-thread start call instead of SplusThreadStartCode, because no
                // signal event arguments exist on this path.
                SplusExecutionContext context = SplusSimplSharpDelegateThreadStartCode();
                context.SourceCodeLine = 153;
                // The preset number is boxed into the argument array and formatted as a decimal by
                // {0:d}. For example, 3 is logged as "Current Preset is 3".
                Trace("Current Preset is {0:d}", new object[] { MODULEPRESET });
                context.SourceCodeLine = 154;
                // PRESET_FB is an analog output, so the full ushort range from 0 to 65535 passes
                // through unchanged.
                PRESET_FB.Value = MODULEPRESET;
            }
            finally
            {
                // Unlike the signal handlers, this method has no catch block. An exception from
                // Trace or the output write runs ObjectFinallyHandler and then propagates back
                // into CAMERA's calling code.
                ObjectFinallyHandler();
            }
        }

        /// <summary>
        /// ENABLE rising edge: it logs the change, sets MODULE_ENABLED to 1 and drives the ENABLED
        /// output high. It sends nothing to CAMERA. Like every signal handler here, it casts
        /// eventInfo to SignalEventArgs, starts the thread context, passes any exception to
        /// ObjectCatchHandler, calls ObjectFinallyHandler with the args, and returns this.
        /// </summary>
        private object ENABLE_OnPush_0(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 164;
                Trace("Enabling MeldeFen Camera Preset module", new object[0]);
                context.SourceCodeLine = 165;
                // The field is written first and the output second, so ENABLED goes high only
                // after MODULE_ENABLED has changed.
                MODULE_ENABLED = 1;
                context.SourceCodeLine = 166;
                ENABLED.Value = 1;
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// ENABLE falling edge: it reverses the push handler by clearing MODULE_ENABLED and driving
        /// ENABLED low.
        /// </summary>
        private object ENABLE_OnRelease_1(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 172;
                Trace("Disabling MeldeFen Camera Preset module", new object[0]);
                context.SourceCodeLine = 173;
                MODULE_ENABLED = 0;
                context.SourceCodeLine = 174;
                ENABLED.Value = 0;
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Pan/tilt direction handlers come in push and release pairs. A push sends a direction
        /// word such as "up" to CAMERA.PanTilt immediately, with the instance name as the first
        /// argument. A release calls SENDSTOP, which sends "stop" after the delay.
        /// </summary>
        private object PANTILT_UP_OnPush_2(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 184;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "up");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release of the up button. Nothing is sent now; SENDSTOP queues the delayed "stop".
        /// </summary>
        private object PANTILT_UP_OnRelease_3(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 189;
                // The same SENDSTOP call appears in all eight direction release handlers, so every
                // pan/tilt direction shares the single stop wait label.
                SENDSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Push for down; it sends "down" through the same PanTilt call that the up button uses.
        /// </summary>
        private object PANTILT_DOWN_OnPush_4(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 195;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "down");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release for down; it queues the delayed stop in the same way as the up release.
        /// </summary>
        private object PANTILT_DOWN_OnRelease_5(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 200;
                SENDSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Push for left; the direction word is "left".
        /// </summary>
        private object PANTILT_LEFT_OnPush_6(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 206;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "left");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release for left; it schedules the shared delayed stop.
        /// </summary>
        private object PANTILT_LEFT_OnRelease_7(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 211;
                SENDSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Push for right; the direction word is "right".
        /// </summary>
        private object PANTILT_RIGHT_OnPush_8(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 217;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "right");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release for right; it schedules the shared delayed stop.
        /// </summary>
        private object PANTILT_RIGHT_OnRelease_9(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 222;
                SENDSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Diagonal push for up and left. The direction is sent as one combined word, "upleft",
        /// rather than as two separate up and left calls.
        /// </summary>
        private object PANTILT_UPLEFT_OnPush_10(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 228;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "upleft");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release for the up-left diagonal; it queues the same delayed stop as the straight
        /// directions.
        /// </summary>
        private object PANTILT_UPLEFT_OnRelease_11(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 233;
                SENDSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Diagonal push for up and right; the combined word is "upright".
        /// </summary>
        private object PANTILT_UPRIGHT_OnPush_12(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 239;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "upright");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release for the up-right diagonal; it uses the shared delayed stop.
        /// </summary>
        private object PANTILT_UPRIGHT_OnRelease_13(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 244;
                SENDSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Diagonal push for down and left; the combined word is "downleft".
        /// </summary>
        private object PANTILT_DOWNLEFT_OnPush_14(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 250;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "downleft");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release for the down-left diagonal; it uses the shared delayed stop.
        /// </summary>
        private object PANTILT_DOWNLEFT_OnRelease_15(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 255;
                SENDSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Diagonal push for down and right; the combined word is "downright".
        /// </summary>
        private object PANTILT_DOWNRIGHT_OnPush_16(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 261;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "downright");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release for the down-right diagonal, the last of the eight direction releases that call
        /// SENDSTOP.
        /// </summary>
        private object PANTILT_DOWNRIGHT_OnRelease_17(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 266;
                SENDSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Explicit pan/tilt stop. Unlike the release handlers, it sends "stop" at once without a
        /// wait, and it has no release handler.
        /// </summary>
        private object PANTILT_STOP_OnPush_18(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 272;
                CAMERA.PanTilt(INSTANCENAME.ToString(), "stop");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Zoom in: the push sends "tele" to CAMERA.PTZZoom, and the paired release schedules the
        /// delayed zoom stop.
        /// </summary>
        private object ZOOM_TELE_OnPush_19(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 277;
                CAMERA.PTZZoom(INSTANCENAME.ToString(), "tele");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release of tele. SENDZOOMSTOP sends "stop" through PTZZoom about 150 ms later.
        /// </summary>
        private object ZOOM_TELE_OnRelease_20(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 282;
                SENDZOOMSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Zoom out: the push sends "wide" to CAMERA.PTZZoom.
        /// </summary>
        private object ZOOM_WIDE_OnPush_21(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 288;
                CAMERA.PTZZoom(INSTANCENAME.ToString(), "wide");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Release of wide; it schedules the same delayed zoom stop as the tele release.
        /// </summary>
        private object ZOOM_WIDE_OnRelease_22(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 293;
                SENDZOOMSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// The explicit zoom stop is also delayed. It goes through SENDZOOMSTOP, whereas
        /// PANTILT_STOP sends its stop directly, so the two stop buttons behave differently.
        /// </summary>
        private object ZOOM_STOP_OnPush_23(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 298;
                SENDZOOMSTOP(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Focus is selected by two separate push-only inputs. This one sends "Auto" and
        /// FOCUS_MANUAL sends "Manual". The words are capitalized, unlike the lowercase pan/tilt
        /// and zoom words.
        /// </summary>
        private object FOCUS_AUTO_OnPush_24(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 303;
                CAMERA.PTZFocus(INSTANCENAME.ToString(), "Auto");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends "Manual" to CAMERA.PTZFocus. Neither focus input has a release handler.
        /// </summary>
        private object FOCUS_MANUAL_OnPush_25(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 308;
                CAMERA.PTZFocus(INSTANCENAME.ToString(), "Manual");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Menu on and menu off are separate push-only inputs that send "On" and "Off" to
        /// CAMERA.PTZMenu.
        /// </summary>
        private object MENU_ON_OnPush_26(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 313;
                CAMERA.PTZMenu(INSTANCENAME.ToString(), "On");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends "Off" to CAMERA.PTZMenu.
        /// </summary>
        private object MENU_OFF_OnPush_27(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 318;
                CAMERA.PTZMenu(INSTANCENAME.ToString(), "Off");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// FREED_ON and FREED_OFF send "On" and "Off" to CAMERA.PTZFreed. The address used for this
        /// input pair comes from the FREED_IP string handler further down.
        /// </summary>
        private object FREED_ON_OnPush_28(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 323;
                CAMERA.PTZFreed(INSTANCENAME.ToString(), "On");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends "Off" to CAMERA.PTZFreed.
        /// </summary>
        private object FREED_OFF_OnPush_29(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 328;
                CAMERA.PTZFreed(INSTANCENAME.ToString(), "Off");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// The only command here that passes no word or value; CAMERA.PTZReset receives just the
        /// instance name.
        /// </summary>
        private object RESET_IMAGE_OnPush_30(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 333;
                CAMERA.PTZReset(INSTANCENAME.ToString());
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// High-resolution on and off are separate push-only inputs that send "On" and "Off" to
        /// CAMERA.AdvancedHighResolution.
        /// </summary>
        private object HIGH_RESOLUTION_ON_OnPush_31(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 343;
                CAMERA.AdvancedHighResolution(INSTANCENAME.ToString(), "On");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends "Off" to CAMERA.AdvancedHighResolution.
        /// </summary>
        private object HIGH_RESOLUTION_OFF_OnPush_32(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 348;
                CAMERA.AdvancedHighResolution(INSTANCENAME.ToString(), "Off");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Video enhancement on and off use the same on/off word pattern with
        /// CAMERA.AdvancedVideoEnhancement.
        /// </summary>
        private object VIDEO_ENHANCEMENT_ON_OnPush_33(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 353;
                CAMERA.AdvancedVideoEnhancement(INSTANCENAME.ToString(), "On");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends "Off" to CAMERA.AdvancedVideoEnhancement.
        /// </summary>
        private object VIDEO_ENHANCEMENT_OFF_OnPush_34(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 358;
                CAMERA.AdvancedVideoEnhancement(INSTANCENAME.ToString(), "Off");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// The three brightness buttons send fixed values under the "CompLevel" key of
        /// CAMERA.Advanced: LOW sends 1, MED sends 2 and HIGH sends 3.
        /// </summary>
        private object BRIGHTNESS_LOW_OnPush_35(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 363;
                // BRIGHTNESS_LEVEL's change handler uses the same "CompLevel" key. Whichever of
                // the buttons or the analog input acted last determines the value sent; for
                // example, pushing LOW sends 1, and a later analog change to 7 then sends 7.
                CAMERA.Advanced(INSTANCENAME.ToString(), "CompLevel", 1);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Medium brightness: it sends 2 under the "CompLevel" key.
        /// </summary>
        private object BRIGHTNESS_MED_OnPush_36(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 368;
                CAMERA.Advanced(INSTANCENAME.ToString(), "CompLevel", 2);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// High brightness: it sends 3 under the "CompLevel" key.
        /// </summary>
        private object BRIGHTNESS_HIGH_OnPush_37(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 373;
                CAMERA.Advanced(INSTANCENAME.ToString(), "CompLevel", 3);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// High sensitivity on and off send "On" and "Off" to CAMERA.ExposureHighSensitivity.
        /// </summary>
        private object HIGH_SENSITIVITY_ON_OnPush_38(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 382;
                CAMERA.ExposureHighSensitivity(INSTANCENAME.ToString(), "On");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends "Off" to CAMERA.ExposureHighSensitivity.
        /// </summary>
        private object HIGH_SENSITIVITY_OFF_OnPush_39(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 387;
                CAMERA.ExposureHighSensitivity(INSTANCENAME.ToString(), "Off");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Slow shutter on and off send "On" and "Off" to CAMERA.ExposureSlowShutter. The limit
        /// value is set separately through the SLOW_SHUTTER_LIMIT analog handler.
        /// </summary>
        private object SLOW_SHUTTER_ON_OnPush_40(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 392;
                CAMERA.ExposureSlowShutter(INSTANCENAME.ToString(), "On");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends "Off" to CAMERA.ExposureSlowShutter.
        /// </summary>
        private object SLOW_SHUTTER_OFF_OnPush_41(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 397;
                CAMERA.ExposureSlowShutter(INSTANCENAME.ToString(), "Off");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Exposure compensation on and off send "On" and "Off" to CAMERA.ExposureCompensation. The
        /// level is set separately by the EXPOSURE_COMPENSATION_LEVEL analog handler.
        /// </summary>
        private object EXPOSURE_COMPENSATION_ON_OnPush_42(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 402;
                CAMERA.ExposureCompensation(INSTANCENAME.ToString(), "On");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends "Off" to CAMERA.ExposureCompensation.
        /// </summary>
        private object EXPOSURE_COMPENSATION_OFF_OnPush_43(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 407;
                CAMERA.ExposureCompensation(INSTANCENAME.ToString(), "Off");
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Saves under the preset number that PRESET holds at the moment of the push, and passes no
        /// instance name. PRESET must be set before PRESET_SAVE is pushed; changing PRESET alone
        /// does nothing.
        /// </summary>
        private object PRESET_SAVE_OnPush_44(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 416;
                // UshortValue passes the raw analog value without range checking, so 0 or a number
                // above the camera's preset count reaches CAMERA.SavePreset unchanged.
                CAMERA.SavePreset(PRESET.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Recalls the preset whose number PRESET holds when PRESET_LOAD is pushed. Any feedback
        /// comes back to PRESET_FB through UPDATESTATE, not from this handler.
        /// </summary>
        private object PRESET_LOAD_OnPush_45(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 421;
                CAMERA.RecallPreset(PRESET.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Color matrix handlers: each analog change sends the input's new value to
        /// CAMERA.ColorMatrix under a fixed key. The key is the color name followed by Gain or Hue,
        /// here "BlueGain".
        /// </summary>
        private object BLUE_GAIN_OnChange_46(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 430;
                // The value is read from the input at the time the handler runs, not from the
                // event args, so a fast series of changes sends the value the input holds at that
                // moment.
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "BlueGain", BLUE_GAIN.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the BLUE_HUE value under the "BlueHue" key.
        /// </summary>
        private object BLUE_HUE_OnChange_47(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 435;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "BlueHue", BLUE_HUE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the CYAN_GAIN value under the "CyanGain" key.
        /// </summary>
        private object CYAN_GAIN_OnChange_48(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 440;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "CyanGain", CYAN_GAIN.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the CYAN_HUE value under the "CyanHue" key.
        /// </summary>
        private object CYAN_HUE_OnChange_49(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 445;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "CyanHue", CYAN_HUE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the GREEN_GAIN value under the "GreenGain" key.
        /// </summary>
        private object GREEN_GAIN_OnChange_50(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 449;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "GreenGain", GREEN_GAIN.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the GREEN_HUE value under the "GreenHue" key.
        /// </summary>
        private object GREEN_HUE_OnChange_51(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 454;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "GreenHue", GREEN_HUE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the MAGENTA_GAIN value under the "MagentaGain" key.
        /// </summary>
        private object MAGENTA_GAIN_OnChange_52(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 459;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "MagentaGain", MAGENTA_GAIN.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the MAGENTA_HUE value under the "MagentaHue" key.
        /// </summary>
        private object MAGENTA_HUE_OnChange_53(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 464;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "MagentaHue", MAGENTA_HUE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the RED_GAIN value under the "RedGain" key.
        /// </summary>
        private object RED_GAIN_OnChange_54(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 469;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "RedGain", RED_GAIN.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the RED_HUE value under the "RedHue" key.
        /// </summary>
        private object RED_HUE_OnChange_55(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 474;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "RedHue", RED_HUE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the YELLOW_GAIN value under the "YellowGain" key.
        /// </summary>
        private object YELLOW_GAIN_OnChange_56(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 479;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "YellowGain", YELLOW_GAIN.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the YELLOW_HUE value under the "YellowHue" key; this is the last of the twelve
        /// ColorMatrix handlers.
        /// </summary>
        private object YELLOW_HUE_OnChange_57(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 484;
                CAMERA.ColorMatrix(INSTANCENAME.ToString(), "YellowHue", YELLOW_HUE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Overall color gain is sent through its own CAMERA.ColorGain method, without a key
        /// string.
        /// </summary>
        private object COLOR_GAIN_OnChange_58(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 489;
                CAMERA.ColorGain(INSTANCENAME.ToString(), COLOR_GAIN.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Hue phase also has a dedicated method, CAMERA.HuePhase, that takes only the instance
        /// name and the value.
        /// </summary>
        private object HUE_PHASE_OnChange_59(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 494;
                CAMERA.HuePhase(INSTANCENAME.ToString(), HUE_PHASE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the value to CAMERA.Advanced under the "GammaOffset" key, the same method the
        /// brightness buttons use.
        /// </summary>
        private object GAMMA_OFFSET_OnChange_60(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 503;
                CAMERA.Advanced(INSTANCENAME.ToString(), "GammaOffset", GAMMA_OFFSET.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Analog counterpart of the three brightness buttons. It writes the same "CompLevel" key,
        /// so any value up to 65535 can be sent, not only 1 to 3.
        /// </summary>
        private object BRIGHTNESS_LEVEL_OnChange_61(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 508;
                CAMERA.Advanced(INSTANCENAME.ToString(), "CompLevel", BRIGHTNESS_LEVEL.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Despite the input's name, the value goes to CAMERA.Advanced under the "Brightness" key,
        /// not "CompLevel".
        /// </summary>
        private object BRIGHTNESS_COMPENSATION_OnChange_62(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 513;
                CAMERA.Advanced(INSTANCENAME.ToString(), "Brightness", BRIGHTNESS_COMPENSATION.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Exposure handlers: each passes its analog value unchanged to a dedicated CAMERA.Exposure
        /// method. Here the mode is sent as a number, and the meaning of each number is left to
        /// CAMERA.
        /// </summary>
        private object EXPOSURE_MODE_OnChange_63(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 522;
                CAMERA.ExposureMode(INSTANCENAME.ToString(), EXPOSURE_MODE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the level to CAMERA.ExposureCompensationLevel. The on and off state is set
        /// separately by the EXPOSURE_COMPENSATION_ON and EXPOSURE_COMPENSATION_OFF pushes.
        /// </summary>
        private object EXPOSURE_COMPENSATION_LEVEL_OnChange_64(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 527;
                CAMERA.ExposureCompensationLevel(INSTANCENAME.ToString(), EXPOSURE_COMPENSATION_LEVEL.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// AUTO_EXPOSURE_RESPONSE is sent to CAMERA.ExposureCompensationResponse.
        /// </summary>
        private object AUTO_EXPOSURE_RESPONSE_OnChange_65(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 532;
                CAMERA.ExposureCompensationResponse(INSTANCENAME.ToString(), AUTO_EXPOSURE_RESPONSE.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the value to CAMERA.ExposureBrightness, a different method from the "Brightness"
        /// key used by BRIGHTNESS_COMPENSATION.
        /// </summary>
        private object EXPOSURE_BRIGHTNESS_OnChange_66(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 537;
                CAMERA.ExposureBrightness(INSTANCENAME.ToString(), EXPOSURE_BRIGHTNESS.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the limit to CAMERA.ExposureSlowShutterLimit, independent of the slow shutter on
        /// and off pushes.
        /// </summary>
        private object SLOW_SHUTTER_LIMIT_OnChange_67(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 542;
                CAMERA.ExposureSlowShutterLimit(INSTANCENAME.ToString(), SLOW_SHUTTER_LIMIT.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the gain level to CAMERA.ExposureGainLevel.
        /// </summary>
        private object GAIN_LEVEL_OnChange_68(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 547;
                CAMERA.ExposureGainLevel(INSTANCENAME.ToString(), GAIN_LEVEL.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the gain limit to CAMERA.ExposureGainLimit.
        /// </summary>
        private object GAIN_LIMIT_OnChange_69(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 552;
                CAMERA.ExposureGainLimit(INSTANCENAME.ToString(), GAIN_LIMIT.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the iris level to CAMERA.ExposureIrisLevel.
        /// </summary>
        private object IRIS_LEVEL_OnChange_70(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 557;
                CAMERA.ExposureIrisLevel(INSTANCENAME.ToString(), IRIS_LEVEL.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Sends the shutter speed to CAMERA.ExposureShutterSpeed; this is the last analog handler.
        /// </summary>
        private object SHUTTER_SPEED_OnChange_71(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 562;
                CAMERA.ExposureShutterSpeed(INSTANCENAME.ToString(), SHUTTER_SPEED.UshortValue);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Runs when DYNAMIC_IP changes. It re-initializes CAMERA with that address, or with the
        /// IP_ADDRESS parameter if the string is empty, keeping the same control and PTZ ports in
        /// both cases.
        /// </summary>
        private object DYNAMIC_IP_OnChange_72(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 572;
                // The cast lets the input be compared as a CrestronString with an empty literal.
                // Clearing DYNAMIC_IP therefore selects the configured IP_ADDRESS instead of
                // passing an empty address to init.
                if ((CrestronString)DYNAMIC_IP != "")
                {
                    context.SourceCodeLine = 573;
                    CAMERA.init(DYNAMIC_IP.ToString(), CONTROL_PORT.Value, PTZ_PORT.Value);
                }
                else
                {
                    context.SourceCodeLine = 575;
                    // This is the same call INIT makes at start-up.
                    CAMERA.init(IP_ADDRESS.ToString(), CONTROL_PORT.Value, PTZ_PORT.Value);
                }
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Same selection as the DYNAMIC_IP handler, but driven by FREED_IP. A non-empty FREED_IP
        /// is passed to the same CAMERA.init call with the same two ports, and an empty one selects
        /// IP_ADDRESS.
        /// </summary>
        private object FREED_IP_OnChange_73(object eventInfo)
        {
            SignalEventArgs args = (SignalEventArgs)eventInfo;
            try
            {
                SplusExecutionContext context = SplusThreadStartCode(args);
                context.SourceCodeLine = 581;
                // Whichever of DYNAMIC_IP or FREED_IP changed last decides the address CAMERA was
                // last initialized with.
                if ((CrestronString)FREED_IP != "")
                {
                    context.SourceCodeLine = 582;
                    CAMERA.init(FREED_IP.ToString(), CONTROL_PORT.Value, PTZ_PORT.Value);
                }
                else
                {
                    context.SourceCodeLine = 584;
                    CAMERA.init(IP_ADDRESS.ToString(), CONTROL_PORT.Value, PTZ_PORT.Value);
                }
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler(args);
            }
            return this;
        }

        /// <summary>
        /// Module start-up logic. It must wait for initialization first, because it uses CAMERA and
        /// the parameters created by the two initialize overrides.
        /// </summary>
        public override object FunctionMain(object __obj__)
        {
            try
            {
                SplusExecutionContext context = SplusFunctionMainStartCode();
                context.SourceCodeLine = 596;
                // Blocks until the runtime reports that initialization is complete. The parameter
                // values read by INIT are not used before this point.
                WaitForInitializationComplete();
                context.SourceCodeLine = 597;
                // The instance name is stored before any CAMERA call, because later handlers pass
                // INSTANCENAME to CAMERA.
                INSTANCENAME.UpdateValue(GetSymbolInstanceName());
                // PRESET_FB follows the preset the camera object saved or recalled.
                CAMERA.UpdatePreset = new MeldeFen.SelvoTor.PresetFunction(UPDATESTATE);
                context.SourceCodeLine = 598;
                // The module starts with MODULE_ENABLED at 0. ENABLED is not written here, so the
                // output changes only on the first ENABLE push or release.
                MODULE_ENABLED = 0;
                context.SourceCodeLine = 601;
                // INIT runs after UpdatePreset has been assigned, so the callback is already in
                // place by the time CAMERA is initialized.
                INIT(context);
            }
            catch (Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler();
            }
            return __obj__;
        }

        /// <summary>
        /// Creates a digital input and registers it under its index. The dictionary Add throws if
        /// an index is reused, so each index constant must be unique.
        /// </summary>
        private DigitalInput NewDigitalInput(uint index)
        {
            DigitalInput input = new DigitalInput(index, this);
            m_DigitalInputList.Add(index, input);
            return input;
        }

        /// <summary>
        /// The analog equivalent of NewDigitalInput, registered in m_AnalogInputList.
        /// </summary>
        private AnalogInput NewAnalogInput(uint index)
        {
            AnalogInput input = new AnalogInput(index, this);
            m_AnalogInputList.Add(index, input);
            return input;
        }

        /// <summary>
        /// Creates a string input with a maximum length and registers it in m_StringInputList,
        /// which is kept separate from the analog list even though the index numbers continue from
        /// it.
        /// </summary>
        private StringInput NewStringInput(uint index, int maxLength)
        {
            StringInput input = new StringInput(index, maxLength, this);
            m_StringInputList.Add(index, input);
            return input;
        }

        /// <summary>
        /// Wraps each event method in an InputChangeHandlerWrapper before it is added to an input's
        /// event list. The second argument is false for every handler registered here.
        /// </summary>
        private static InputChangeHandlerWrapper Handler(SmartThreadSPLUSGLobalEventHandler handler)
        {
            return new InputChangeHandlerWrapper(handler, false);
        }

        /// <summary>
        /// Builds the module's signal table and attaches its handlers. The signals must exist
        /// before FunctionMain or any event handler touches them.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            // Sets the platform's host-name resolver to a SocketInfo created for this module.
            SocketInfo socketInfo = new SocketInfo(1, this);
            Crestron.SimplSharp.InitialParametersClass.ResolveHostName = new Crestron.SimplSharp.InitialParametersClass.ResolveHostNameFunctionDelegate(socketInfo.ResolveHostName);
            // Created first, and assigned to NVRAM only at the end of this method after its
            // attribute list has been populated.
            _SplusNVRAM = new SplusNVRAM(this);
            // Sized for 32 ASCII characters; a longer instance name is cut to fit the
            // CrestronString.
            INSTANCENAME = new CrestronString(CrestronStringEncoding.eEncodingASCII, 32, this);

            // Digital inputs in index order. Each field is paired with its own index constant, so
            // their order here does not matter as long as the pairs stay matched.
            ENABLE = NewDigitalInput(ENABLE__DigitalInput__);
            PANTILT_UP = NewDigitalInput(PANTILT_UP__DigitalInput__);
            PANTILT_DOWN = NewDigitalInput(PANTILT_DOWN__DigitalInput__);
            PANTILT_LEFT = NewDigitalInput(PANTILT_LEFT__DigitalInput__);
            PANTILT_RIGHT = NewDigitalInput(PANTILT_RIGHT__DigitalInput__);
            PANTILT_UPLEFT = NewDigitalInput(PANTILT_UPLEFT__DigitalInput__);
            PANTILT_UPRIGHT = NewDigitalInput(PANTILT_UPRIGHT__DigitalInput__);
            PANTILT_DOWNLEFT = NewDigitalInput(PANTILT_DOWNLEFT__DigitalInput__);
            PANTILT_DOWNRIGHT = NewDigitalInput(PANTILT_DOWNRIGHT__DigitalInput__);
            PANTILT_STOP = NewDigitalInput(PANTILT_STOP__DigitalInput__);
            ZOOM_TELE = NewDigitalInput(ZOOM_TELE__DigitalInput__);
            ZOOM_WIDE = NewDigitalInput(ZOOM_WIDE__DigitalInput__);
            ZOOM_STOP = NewDigitalInput(ZOOM_STOP__DigitalInput__);
            FOCUS_AUTO = NewDigitalInput(FOCUS_AUTO__DigitalInput__);
            FOCUS_MANUAL = NewDigitalInput(FOCUS_MANUAL__DigitalInput__);
            MENU_ON = NewDigitalInput(MENU_ON__DigitalInput__);
            MENU_OFF = NewDigitalInput(MENU_OFF__DigitalInput__);
            FREED_ON = NewDigitalInput(FREED_ON__DigitalInput__);
            FREED_OFF = NewDigitalInput(FREED_OFF__DigitalInput__);
            RESET_IMAGE = NewDigitalInput(RESET_IMAGE__DigitalInput__);
            HIGH_RESOLUTION_ON = NewDigitalInput(HIGH_RESOLUTION_ON__DigitalInput__);
            HIGH_RESOLUTION_OFF = NewDigitalInput(HIGH_RESOLUTION_OFF__DigitalInput__);
            VIDEO_ENHANCEMENT_ON = NewDigitalInput(VIDEO_ENHANCEMENT_ON__DigitalInput__);
            VIDEO_ENHANCEMENT_OFF = NewDigitalInput(VIDEO_ENHANCEMENT_OFF__DigitalInput__);
            EXPOSURE_COMPENSATION_ON = NewDigitalInput(EXPOSURE_COMPENSATION_ON__DigitalInput__);
            EXPOSURE_COMPENSATION_OFF = NewDigitalInput(EXPOSURE_COMPENSATION_OFF__DigitalInput__);
            SLOW_SHUTTER_ON = NewDigitalInput(SLOW_SHUTTER_ON__DigitalInput__);
            SLOW_SHUTTER_OFF = NewDigitalInput(SLOW_SHUTTER_OFF__DigitalInput__);
            BRIGHTNESS_LOW = NewDigitalInput(BRIGHTNESS_LOW__DigitalInput__);
            BRIGHTNESS_MED = NewDigitalInput(BRIGHTNESS_MED__DigitalInput__);
            BRIGHTNESS_HIGH = NewDigitalInput(BRIGHTNESS_HIGH__DigitalInput__);
            HIGH_SENSITIVITY_ON = NewDigitalInput(HIGH_SENSITIVITY_ON__DigitalInput__);
            HIGH_SENSITIVITY_OFF = NewDigitalInput(HIGH_SENSITIVITY_OFF__DigitalInput__);
            PRESET_SAVE = NewDigitalInput(PRESET_SAVE__DigitalInput__);
            PRESET_LOAD = NewDigitalInput(PRESET_LOAD__DigitalInput__);

            // The output is created and registered directly, without a helper method.
            ENABLED = new DigitalOutput(ENABLED__DigitalOutput__, this);
            m_DigitalOutputList.Add(ENABLED__DigitalOutput__, ENABLED);

            // Analog inputs 0 to 26, each registered under its own constant.
            PRESET = NewAnalogInput(PRESET__AnalogSerialInput__);
            BLUE_GAIN = NewAnalogInput(BLUE_GAIN__AnalogSerialInput__);
            BLUE_HUE = NewAnalogInput(BLUE_HUE__AnalogSerialInput__);
            CYAN_GAIN = NewAnalogInput(CYAN_GAIN__AnalogSerialInput__);
            CYAN_HUE = NewAnalogInput(CYAN_HUE__AnalogSerialInput__);
            GREEN_GAIN = NewAnalogInput(GREEN_GAIN__AnalogSerialInput__);
            GREEN_HUE = NewAnalogInput(GREEN_HUE__AnalogSerialInput__);
            MAGENTA_GAIN = NewAnalogInput(MAGENTA_GAIN__AnalogSerialInput__);
            MAGENTA_HUE = NewAnalogInput(MAGENTA_HUE__AnalogSerialInput__);
            RED_GAIN = NewAnalogInput(RED_GAIN__AnalogSerialInput__);
            RED_HUE = NewAnalogInput(RED_HUE__AnalogSerialInput__);
            YELLOW_GAIN = NewAnalogInput(YELLOW_GAIN__AnalogSerialInput__);
            YELLOW_HUE = NewAnalogInput(YELLOW_HUE__AnalogSerialInput__);
            COLOR_GAIN = NewAnalogInput(COLOR_GAIN__AnalogSerialInput__);
            HUE_PHASE = NewAnalogInput(HUE_PHASE__AnalogSerialInput__);
            GAMMA_OFFSET = NewAnalogInput(GAMMA_OFFSET__AnalogSerialInput__);
            BRIGHTNESS_LEVEL = NewAnalogInput(BRIGHTNESS_LEVEL__AnalogSerialInput__);
            BRIGHTNESS_COMPENSATION = NewAnalogInput(BRIGHTNESS_COMPENSATION__AnalogSerialInput__);
            EXPOSURE_MODE = NewAnalogInput(EXPOSURE_MODE__AnalogSerialInput__);
            EXPOSURE_COMPENSATION_LEVEL = NewAnalogInput(EXPOSURE_COMPENSATION_LEVEL__AnalogSerialInput__);
            AUTO_EXPOSURE_RESPONSE = NewAnalogInput(AUTO_EXPOSURE_RESPONSE__AnalogSerialInput__);
            EXPOSURE_BRIGHTNESS = NewAnalogInput(EXPOSURE_BRIGHTNESS__AnalogSerialInput__);
            SLOW_SHUTTER_LIMIT = NewAnalogInput(SLOW_SHUTTER_LIMIT__AnalogSerialInput__);
            GAIN_LEVEL = NewAnalogInput(GAIN_LEVEL__AnalogSerialInput__);
            GAIN_LIMIT = NewAnalogInput(GAIN_LIMIT__AnalogSerialInput__);
            IRIS_LEVEL = NewAnalogInput(IRIS_LEVEL__AnalogSerialInput__);
            SHUTTER_SPEED = NewAnalogInput(SHUTTER_SPEED__AnalogSerialInput__);

            // The preset feedback output, registered under index 0 in m_AnalogOutputList.
            PRESET_FB = new AnalogOutput(PRESET_FB__AnalogSerialOutput__, this);
            m_AnalogOutputList.Add(PRESET_FB__AnalogSerialOutput__, PRESET_FB);

            // These two string inputs reuse the analog/serial constants 27 and 28, each capped at
            // 32 characters.
            DYNAMIC_IP = NewStringInput(DYNAMIC_IP__AnalogSerialInput__, 32);
            FREED_IP = NewStringInput(FREED_IP__AnalogSerialInput__, 32);

            // Parameters are registered under indexes 10, 11 and 12, the same values INIT and the
            // IP change handlers read through CONTROL_PORT, PTZ_PORT and IP_ADDRESS.
            CONTROL_PORT = new UShortParameter(CONTROL_PORT__Parameter__, this);
            m_ParameterList.Add(CONTROL_PORT__Parameter__, CONTROL_PORT);
            PTZ_PORT = new UShortParameter(PTZ_PORT__Parameter__, this);
            m_ParameterList.Add(PTZ_PORT__Parameter__, PTZ_PORT);
            IP_ADDRESS = new StringParameter(IP_ADDRESS__Parameter__, this);
            m_ParameterList.Add(IP_ADDRESS__Parameter__, IP_ADDRESS);

            // The wait delegates are built before any handler is attached, so a release arriving
            // as soon as handlers are live finds a callback ready for CreateWait.
            __SPLS_TMPVAR__WAITLABEL_78___Callback = new SplusObject.WaitFunction(__SPLS_TMPVAR__WAITLABEL_78___CallbackFn);
            __SPLS_TMPVAR__WAITLABEL_79___Callback = new SplusObject.WaitFunction(__SPLS_TMPVAR__WAITLABEL_79___CallbackFn);

            // Event wiring. Push and release lists get handlers only where needed: ENABLE, the
            // eight pan/tilt directions and the two zoom directions have both, and every other
            // digital input reacts to push only.
            ENABLE.OnDigitalPush.Add(Handler(ENABLE_OnPush_0));
            ENABLE.OnDigitalRelease.Add(Handler(ENABLE_OnRelease_1));
            PANTILT_UP.OnDigitalPush.Add(Handler(PANTILT_UP_OnPush_2));
            PANTILT_UP.OnDigitalRelease.Add(Handler(PANTILT_UP_OnRelease_3));
            PANTILT_DOWN.OnDigitalPush.Add(Handler(PANTILT_DOWN_OnPush_4));
            PANTILT_DOWN.OnDigitalRelease.Add(Handler(PANTILT_DOWN_OnRelease_5));
            PANTILT_LEFT.OnDigitalPush.Add(Handler(PANTILT_LEFT_OnPush_6));
            PANTILT_LEFT.OnDigitalRelease.Add(Handler(PANTILT_LEFT_OnRelease_7));
            PANTILT_RIGHT.OnDigitalPush.Add(Handler(PANTILT_RIGHT_OnPush_8));
            PANTILT_RIGHT.OnDigitalRelease.Add(Handler(PANTILT_RIGHT_OnRelease_9));
            PANTILT_UPLEFT.OnDigitalPush.Add(Handler(PANTILT_UPLEFT_OnPush_10));
            PANTILT_UPLEFT.OnDigitalRelease.Add(Handler(PANTILT_UPLEFT_OnRelease_11));
            PANTILT_UPRIGHT.OnDigitalPush.Add(Handler(PANTILT_UPRIGHT_OnPush_12));
            PANTILT_UPRIGHT.OnDigitalRelease.Add(Handler(PANTILT_UPRIGHT_OnRelease_13));
            PANTILT_DOWNLEFT.OnDigitalPush.Add(Handler(PANTILT_DOWNLEFT_OnPush_14));
            PANTILT_DOWNLEFT.OnDigitalRelease.Add(Handler(PANTILT_DOWNLEFT_OnRelease_15));
            PANTILT_DOWNRIGHT.OnDigitalPush.Add(Handler(PANTILT_DOWNRIGHT_OnPush_16));
            PANTILT_DOWNRIGHT.OnDigitalRelease.Add(Handler(PANTILT_DOWNRIGHT_OnRelease_17));
            // PANTILT_STOP has only a push handler, so releasing it does nothing.
            PANTILT_STOP.OnDigitalPush.Add(Handler(PANTILT_STOP_OnPush_18));
            ZOOM_TELE.OnDigitalPush.Add(Handler(ZOOM_TELE_OnPush_19));
            ZOOM_TELE.OnDigitalRelease.Add(Handler(ZOOM_TELE_OnRelease_20));
            ZOOM_WIDE.OnDigitalPush.Add(Handler(ZOOM_WIDE_OnPush_21));
            ZOOM_WIDE.OnDigitalRelease.Add(Handler(ZOOM_WIDE_OnRelease_22));
            // ZOOM_STOP has only a push handler, which itself goes through the delayed zoom stop.
            ZOOM_STOP.OnDigitalPush.Add(Handler(ZOOM_STOP_OnPush_23));
            FOCUS_AUTO.OnDigitalPush.Add(Handler(FOCUS_AUTO_OnPush_24));
            FOCUS_MANUAL.OnDigitalPush.Add(Handler(FOCUS_MANUAL_OnPush_25));
            MENU_ON.OnDigitalPush.Add(Handler(MENU_ON_OnPush_26));
            MENU_OFF.OnDigitalPush.Add(Handler(MENU_OFF_OnPush_27));
            FREED_ON.OnDigitalPush.Add(Handler(FREED_ON_OnPush_28));
            FREED_OFF.OnDigitalPush.Add(Handler(FREED_OFF_OnPush_29));
            RESET_IMAGE.OnDigitalPush.Add(Handler(RESET_IMAGE_OnPush_30));
            HIGH_RESOLUTION_ON.OnDigitalPush.Add(Handler(HIGH_RESOLUTION_ON_OnPush_31));
            HIGH_RESOLUTION_OFF.OnDigitalPush.Add(Handler(HIGH_RESOLUTION_OFF_OnPush_32));
            VIDEO_ENHANCEMENT_ON.OnDigitalPush.Add(Handler(VIDEO_ENHANCEMENT_ON_OnPush_33));
            VIDEO_ENHANCEMENT_OFF.OnDigitalPush.Add(Handler(VIDEO_ENHANCEMENT_OFF_OnPush_34));
            BRIGHTNESS_LOW.OnDigitalPush.Add(Handler(BRIGHTNESS_LOW_OnPush_35));
            BRIGHTNESS_MED.OnDigitalPush.Add(Handler(BRIGHTNESS_MED_OnPush_36));
            BRIGHTNESS_HIGH.OnDigitalPush.Add(Handler(BRIGHTNESS_HIGH_OnPush_37));
            HIGH_SENSITIVITY_ON.OnDigitalPush.Add(Handler(HIGH_SENSITIVITY_ON_OnPush_38));
            HIGH_SENSITIVITY_OFF.OnDigitalPush.Add(Handler(HIGH_SENSITIVITY_OFF_OnPush_39));
            SLOW_SHUTTER_ON.OnDigitalPush.Add(Handler(SLOW_SHUTTER_ON_OnPush_40));
            SLOW_SHUTTER_OFF.OnDigitalPush.Add(Handler(SLOW_SHUTTER_OFF_OnPush_41));
            EXPOSURE_COMPENSATION_ON.OnDigitalPush.Add(Handler(EXPOSURE_COMPENSATION_ON_OnPush_42));
            EXPOSURE_COMPENSATION_OFF.OnDigitalPush.Add(Handler(EXPOSURE_COMPENSATION_OFF_OnPush_43));
            PRESET_SAVE.OnDigitalPush.Add(Handler(PRESET_SAVE_OnPush_44));
            PRESET_LOAD.OnDigitalPush.Add(Handler(PRESET_LOAD_OnPush_45));
            // Analog change events for 26 of the 27 analog inputs; PRESET is left out because it
            // is only read when preset save or recall is pushed.
            BLUE_GAIN.OnAnalogChange.Add(Handler(BLUE_GAIN_OnChange_46));
            BLUE_HUE.OnAnalogChange.Add(Handler(BLUE_HUE_OnChange_47));
            CYAN_GAIN.OnAnalogChange.Add(Handler(CYAN_GAIN_OnChange_48));
            CYAN_HUE.OnAnalogChange.Add(Handler(CYAN_HUE_OnChange_49));
            GREEN_GAIN.OnAnalogChange.Add(Handler(GREEN_GAIN_OnChange_50));
            GREEN_HUE.OnAnalogChange.Add(Handler(GREEN_HUE_OnChange_51));
            MAGENTA_GAIN.OnAnalogChange.Add(Handler(MAGENTA_GAIN_OnChange_52));
            MAGENTA_HUE.OnAnalogChange.Add(Handler(MAGENTA_HUE_OnChange_53));
            RED_GAIN.OnAnalogChange.Add(Handler(RED_GAIN_OnChange_54));
            RED_HUE.OnAnalogChange.Add(Handler(RED_HUE_OnChange_55));
            YELLOW_GAIN.OnAnalogChange.Add(Handler(YELLOW_GAIN_OnChange_56));
            YELLOW_HUE.OnAnalogChange.Add(Handler(YELLOW_HUE_OnChange_57));
            COLOR_GAIN.OnAnalogChange.Add(Handler(COLOR_GAIN_OnChange_58));
            HUE_PHASE.OnAnalogChange.Add(Handler(HUE_PHASE_OnChange_59));
            GAMMA_OFFSET.OnAnalogChange.Add(Handler(GAMMA_OFFSET_OnChange_60));
            BRIGHTNESS_LEVEL.OnAnalogChange.Add(Handler(BRIGHTNESS_LEVEL_OnChange_61));
            BRIGHTNESS_COMPENSATION.OnAnalogChange.Add(Handler(BRIGHTNESS_COMPENSATION_OnChange_62));
            EXPOSURE_MODE.OnAnalogChange.Add(Handler(EXPOSURE_MODE_OnChange_63));
            EXPOSURE_COMPENSATION_LEVEL.OnAnalogChange.Add(Handler(EXPOSURE_COMPENSATION_LEVEL_OnChange_64));
            AUTO_EXPOSURE_RESPONSE.OnAnalogChange.Add(Handler(AUTO_EXPOSURE_RESPONSE_OnChange_65));
            EXPOSURE_BRIGHTNESS.OnAnalogChange.Add(Handler(EXPOSURE_BRIGHTNESS_OnChange_66));
            SLOW_SHUTTER_LIMIT.OnAnalogChange.Add(Handler(SLOW_SHUTTER_LIMIT_OnChange_67));
            GAIN_LEVEL.OnAnalogChange.Add(Handler(GAIN_LEVEL_OnChange_68));
            GAIN_LIMIT.OnAnalogChange.Add(Handler(GAIN_LIMIT_OnChange_69));
            IRIS_LEVEL.OnAnalogChange.Add(Handler(IRIS_LEVEL_OnChange_70));
            SHUTTER_SPEED.OnAnalogChange.Add(Handler(SHUTTER_SPEED_OnChange_71));
            // Serial change events for the two address strings. Both lead to CAMERA.init.
            DYNAMIC_IP.OnSerialChange.Add(Handler(DYNAMIC_IP_OnChange_72));
            FREED_IP.OnSerialChange.Add(Handler(FREED_IP_OnChange_73));

            // Builds the NVRAM structure's attribute list before it is handed to the base NVRAM
            // property.
            _SplusNVRAM.PopulateCustomAttributeList(true);
            NVRAM = _SplusNVRAM;
        }

        /// <summary>
        /// The camera object is created here, separately from the signal setup. FunctionMain and
        /// every handler rely on CAMERA being set.
        /// </summary>
        public override void LogosSimplSharpInitialize()
        {
            CAMERA = new MeldeFen.SelvoTor();
        }

        /// <summary>
        /// Passes the instance name, reference ID and string encoding to SplusObject. Everything
        /// else is set up in the initialize overrides.
        /// </summary>
        public UserModuleClass_MELDEFEN_CAMERA_PRESETS(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType)
            : base(InstanceName, ReferenceID, nEncodingType)
        {
        }

        /// <summary>
        /// S+-style null test returning an integer: 1 when obj is null, 0 otherwise. For example,
        /// IsNull(CAMERA) is 1 until LogosSimplSharpInitialize has run.
        /// </summary>
        public int IsNull(object obj)
        {
            return obj != null ? 0 : 1;
        }

        /// <summary>
        /// NVRAM structure with no fields, so the module stores nothing across restarts.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
            public SplusNVRAM(SplusObject __caller__) : base(__caller__)
            {
            }
        }

        /// <summary>
        /// Event wrapper exposing CEvent's operations with int results in place of bool, as S+ code
        /// expects: 1 for true and 0 for false.
        /// </summary>
        public class __CEvent__ : Crestron.SimplSharp.CEvent
        {
            public __CEvent__()
            {
            }

            public new void Close()
            {
                base.Close();
            }

            public new int Reset()
            {
                // Converts the bool result: true becomes 1 and false becomes 0. Set and Wait
                // convert their results the same way.
                return base.Reset() ? 1 : 0;
            }

            public new int Set()
            {
                return base.Set() ? 1 : 0;
            }

            /// <summary>
            /// Waits up to timeOutInMs milliseconds and returns 1 if the event was signalled, 0 on
            /// timeout.
            /// </summary>
            public new int Wait(int timeOutInMs)
            {
                return base.Wait(timeOutInMs) ? 1 : 0;
            }
        }

        /// <summary>
        /// Mutex wrapper with the same bool-to-int convention as __CEvent__. Close and ReleaseMutex
        /// return nothing and simply forward to the base class.
        /// </summary>
        public class __CMutex__ : Crestron.SimplSharp.CMutex
        {
            public __CMutex__()
            {
            }

            public new void Close()
            {
                base.Close();
            }

            public new void ReleaseMutex()
            {
                base.ReleaseMutex();
            }

            public new int WaitForMutex()
            {
                // Returns 1 when the mutex was acquired and 0 otherwise.
                return base.WaitForMutex() ? 1 : 0;
            }
        }
    }
}
