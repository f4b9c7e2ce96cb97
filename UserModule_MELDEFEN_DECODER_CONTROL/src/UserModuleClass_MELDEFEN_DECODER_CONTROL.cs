/*
 * Bridges a control program's signals to a decoder object. Button presses and value changes on the
 * inputs become command, mode, select, search and name-select calls, each tagged with this
 * instance's symbol name. Three static library events come back the other way and set the
 * current-name, list-entry and list-length outputs, and only events tagged with the same name are
 * applied. Startup order matters: the inputs are registered and the decoder object created first,
 * and FunctionMain then reads the instance name, subscribes to the events and calls init with the
 * configured address and port.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using Amib.Threading.Internal;

namespace UserModule_MELDEFEN_DECODER_CONTROL
{
	/// <summary>
	/// SIMPL+ module that drives a MeldeFen decoder through the MeldeFen library
	/// </summary>
	public class UserModuleClass_MELDEFEN_DECODER_CONTROL : SplusObject
	{
		/// <summary>
		/// Input and output indices are separate numbering spaces per direction, with analog and
		/// serial signals sharing one: SELECTION is analog 0, while SEARCH and NAMESELECT are
		/// serial 1 and 2.
		/// </summary>
		private const uint ENABLE__DigitalInput__ = 0u;
		private const uint GETLIST__DigitalInput__ = 1u;
		private const uint REFRESHLIST__DigitalInput__ = 2u;
		private const uint RESETLIST__DigitalInput__ = 3u;
		private const uint RESTART__DigitalInput__ = 4u;
		private const uint REBOOT__DigitalInput__ = 5u;
		private const uint SETENCODE__DigitalInput__ = 6u;
		private const uint SETDECODE__DigitalInput__ = 7u;
		private const uint SELECTION__AnalogSerialInput__ = 0u;
		private const uint SEARCH__AnalogSerialInput__ = 1u;
		private const uint NAMESELECT__AnalogSerialInput__ = 2u;
		private const uint ENABLED__DigitalOutput__ = 0u;
		private const uint SELECTION_FB__AnalogSerialOutput__ = 0u;
		private const uint LISTLENGTH__AnalogSerialOutput__ = 1u;
		private const uint CURRENTNAME__AnalogSerialOutput__ = 2u;
		/// <summary>
		/// First index of the NAMES block; with 500 entries it covers serial outputs 3 through 502.
		/// </summary>
		private const uint NAMES__AnalogSerialOutput__ = 3u;
		/// <summary>
		/// Parameter indices are kept apart from the signal indices.
		/// </summary>
		private const uint CONTROL_PORT__Parameter__ = 10u;
		private const uint IP_ADDRESS__Parameter__ = 11u;

		private DigitalInput ENABLE;
		private DigitalInput GETLIST;
		private DigitalInput REFRESHLIST;
		private DigitalInput RESETLIST;
		private DigitalInput RESTART;
		private DigitalInput REBOOT;
		private DigitalInput SETENCODE;
		private DigitalInput SETDECODE;
		private AnalogInput SELECTION;
		private StringInput SEARCH;
		private StringInput NAMESELECT;
		private DigitalOutput ENABLED;
		private AnalogOutput SELECTION_FB;
		private AnalogOutput LISTLENGTH;
		private StringOutput CURRENTNAME;
		private InOutArray<StringOutput> NAMES;
		private MeldeFen.SelvoTor DECODER;
		/// <summary>
		/// Set to 1 by an ENABLE push and to 0 at startup and on release; it mirrors the ENABLED
		/// output.
		/// </summary>
		private ushort MODULE_ENABLED;
		/// <summary>
		/// Holds the symbol instance name, at most 20 ASCII characters; it is the key sent with
		/// every decoder call and compared against the ID of every incoming event.
		/// </summary>
		private CrestronString INSTANCENAME;
		private UShortParameter CONTROL_PORT;
		private StringParameter IP_ADDRESS;
		private SplusNVRAM _SplusNVRAM;

		/// <summary>
		/// Static, so one lock is shared by all instances of this module; it serializes their
		/// subscriptions to the shared library events.
		/// </summary>
		private static CCriticalSection g_criticalSection = new CCriticalSection();

		/// <summary>
		/// Enabling sets the flag and feedback first, then asks the decoder to connect and after
		/// that to send the list, so the list request follows the connect request.
		/// </summary>
		private object ENABLE_OnPush_0(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 101;
					Trace("Enabling MeldeFen Decoder module");
					context.SourceCodeLine = 102;
					MODULE_ENABLED = 1;
					context.SourceCodeLine = 103;
					ENABLED.Value = 1;
					context.SourceCodeLine = 105;
					DECODER.DecoderCommand(INSTANCENAME.ToString(), "connectTo");
					context.SourceCodeLine = 106;
					DECODER.DecoderCommand(INSTANCENAME.ToString(), "List");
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

		/// <summary>
		/// Only the local flag and the ENABLED output change; no command is sent to the decoder on
		/// release.
		/// </summary>
		private object ENABLE_OnRelease_1(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 111;
					Trace("Disabling MeldeFen Decoder module");
					context.SourceCodeLine = 112;
					MODULE_ENABLED = 0;
					context.SourceCodeLine = 113;
					ENABLED.Value = 0;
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

		/// <summary>
		/// Asks for the device list; results come back through ONUPDATELENGTH and ONUPDATELIST
		/// rather than as a return value.
		/// </summary>
		private object GETLIST_OnPush_2(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 118;
					DECODER.DecoderCommand(INSTANCENAME.ToString(), "List");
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

		private object REFRESHLIST_OnPush_3(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 123;
					DECODER.DecoderCommand(INSTANCENAME.ToString(), "Refresh");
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

		/// <summary>
		/// The push handlers from here through REBOOT differ only in the command or mode string
		/// they pass along with INSTANCENAME.
		/// </summary>
		private object RESETLIST_OnPush_4(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 128;
					DECODER.DecoderCommand(INSTANCENAME.ToString(), "Reset");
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

		private object SETDECODE_OnPush_5(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 133;
					DECODER.SetMode(INSTANCENAME.ToString(), "decode");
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

		private object SETENCODE_OnPush_6(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 138;
					DECODER.SetMode(INSTANCENAME.ToString(), "encode");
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

		private object RESTART_OnPush_7(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 144;
					DECODER.DecoderCommand(INSTANCENAME.ToString(), "Restart");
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

		private object REBOOT_OnPush_8(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 149;
					DECODER.DecoderCommand(INSTANCENAME.ToString(), "Reboot");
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

		/// <summary>
		/// A value of 0 is ignored and SELECTION_FB keeps its previous value. Otherwise, for
		/// example a value of 5, the handler calls Select with 5 and then sets SELECTION_FB to 5.
		/// </summary>
		private object SELECTION_OnChange_9(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 154;
					if (Functions.TestForTrue(Functions.BoolToInt(SELECTION.UshortValue == 0)))
					{
						return this;
					}
					context.SourceCodeLine = 156;
					Trace("Device {0:d} selected", SELECTION.UshortValue);
					context.SourceCodeLine = 157;
					DECODER.Select(INSTANCENAME.ToString(), SELECTION.UshortValue);
					context.SourceCodeLine = 158;
					// Feedback is written only after Select returns, so if Select throws, the
					// catch handler runs and SELECTION_FB does not change.
					SELECTION_FB.Value = SELECTION.UshortValue;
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

		/// <summary>
		/// Fires on every change of the serial input and passes the whole string, up to the 255
		/// characters the input was sized for, to Search.
		/// </summary>
		private object SEARCH_OnChange_10(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 163;
					Trace("Searching for {0}", SEARCH);
					context.SourceCodeLine = 164;
					DECODER.Search(INSTANCENAME.ToString(), SEARCH.ToString());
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

		/// <summary>
		/// Passes the received name unchanged to NameSelect, which switches to that source by name
		/// instead of by index.
		/// </summary>
		private object NAMESELECT_OnChange_11(object __EventInfo__)
		{
			SignalEventArgs eventArgs = (SignalEventArgs)__EventInfo__;
			try
			{
				try
				{
					SplusExecutionContext context = SplusThreadStartCode(eventArgs);
					context.SourceCodeLine = 169;
					Trace("Switch directly to {0}", NAMESELECT);
					context.SourceCodeLine = 170;
					DECODER.NameSelect(INSTANCENAME.ToString(), NAMESELECT.ToString());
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

		/// <summary>
		/// Update the current source name for this instance
		/// </summary>
		public void ONCURRENTSOURCE(object __sender__)
		{
			// This is a delegate callback with a finally block but no catch, so an exception
			// raised here reaches the code that raised the event.
			MeldeFen.SourceEventArgs args = (MeldeFen.SourceEventArgs)__sender__;
			try
			{
				SplusExecutionContext context = SplusSimplSharpDelegateThreadStartCode();
				context.SourceCodeLine = 175;
				// The MeldeFen events are static, so every instance of this module receives every
				// update; only events whose ID equals this instance's symbol name are applied
				// here.
				if (Functions.TestForTrue(Functions.BoolToInt(args.ID != INSTANCENAME)))
				{
					return;
				}
				context.SourceCodeLine = 177;
				Trace("[UpdateSource] {0}", args.SourceName);
				context.SourceCodeLine = 178;
				((CrestronString)CURRENTNAME).UpdateValue(args.SourceName);
			}
			finally
			{
				ObjectFinallyHandler();
			}
		}

		/// <summary>
		/// Update an entry of the device list for this instance
		/// </summary>
		public void ONUPDATELIST(object __sender__)
		{
			MeldeFen.DeviceEventArgs args = (MeldeFen.DeviceEventArgs)__sender__;
			try
			{
				SplusExecutionContext context = SplusSimplSharpDelegateThreadStartCode();
				context.SourceCodeLine = 186;
				// Uses the same ID filter as ONCURRENTSOURCE, because every instance is subscribed
				// to the same static event.
				if (Functions.TestForTrue(Functions.BoolToInt(args.ID != INSTANCENAME)))
				{
					return;
				}
				context.SourceCodeLine = 188;
				// The event carries one list entry per call; a full list arrives as a series of
				// these, each writing one slot.
				Trace("[Update List] idx: {0:d}, name: {1}", args.Index, args.SourceName);
				context.SourceCodeLine = 189;
				((CrestronString)NAMES[(int)args.Index]).UpdateValue(args.SourceName);
			}
			finally
			{
				ObjectFinallyHandler();
			}
		}

		/// <summary>
		/// Update the length of the device list for this instance
		/// </summary>
		public void ONUPDATELENGTH(object __sender__)
		{
			MeldeFen.LengthEventArgs args = (MeldeFen.LengthEventArgs)__sender__;
			try
			{
				SplusExecutionContext context = SplusSimplSharpDelegateThreadStartCode();
				context.SourceCodeLine = 194;
				// Same instance filter; LISTLENGTH changes only for events aimed at this module.
				if (Functions.TestForTrue(Functions.BoolToInt(args.ID != INSTANCENAME)))
				{
					return;
				}
				context.SourceCodeLine = 196;
				Trace("[Update List Length] len: {0:d}", args.Length);
				context.SourceCodeLine = 197;
				LISTLENGTH.Value = args.Length;
			}
			finally
			{
				ObjectFinallyHandler();
			}
		}

		public override object FunctionMain(object __obj__)
		{
			try
			{
				try
				{
					SplusExecutionContext context = SplusFunctionMainStartCode();
					context.SourceCodeLine = 208;
					// The symbol instance name is read only after initialization completes.
					WaitForInitializationComplete();
					context.SourceCodeLine = 209;
					// The name is stored before any subscription, so the first event that arrives
					// is already compared against the real name.
					INSTANCENAME.UpdateValue(GetSymbolInstanceName());
					context.SourceCodeLine = 211;
					// Each += runs under the shared static lock, because other instances may be
					// adding their handlers to the same static events at the same moment.
					try
					{
						g_criticalSection.Enter();
						MeldeFen.MeldefenDecoder.UpdateSource += new MeldeFen.SourceEventHandler(ONCURRENTSOURCE);
					}
					finally
					{
						g_criticalSection.Leave();
					}
					context.SourceCodeLine = 212;
					try
					{
						g_criticalSection.Enter();
						MeldeFen.MeldefenDecoder.UpdateDeviceList += new MeldeFen.DeviceEventHandler(ONUPDATELIST);
					}
					finally
					{
						g_criticalSection.Leave();
					}
					context.SourceCodeLine = 213;
					try
					{
						g_criticalSection.Enter();
						MeldeFen.MeldefenDecoder.UpdateListLength += new MeldeFen.LengthEventHandler(ONUPDATELENGTH);
					}
					finally
					{
						g_criticalSection.Leave();
					}
					context.SourceCodeLine = 215;
					MODULE_ENABLED = 0;
					context.SourceCodeLine = 216;
					// init runs last, after the handlers are attached, so updates produced by
					// initialization have a subscriber. The third argument is passed as a literal
					// 0.
					DECODER.init(IP_ADDRESS.ToString(), CONTROL_PORT.Value, 0);
				}
				catch (Exception ex)
				{
					ObjectCatchHandler(ex);
				}
			}
			finally
			{
				ObjectFinallyHandler();
			}
			return __obj__;
		}

		/// <summary>
		/// Creates every signal and parameter object, registers each under its index constant, and
		/// then attaches the change handlers, which run through InputChangeHandlerWrapper.
		/// </summary>
		public override void LogosSplusInitialize()
		{
			_SplusNVRAM = new SplusNVRAM(this);
			// A 20-character limit applies to the stored instance name.
			INSTANCENAME = new CrestronString(CrestronStringEncoding.eEncodingASCII, 20, this);

			ENABLE = new DigitalInput(ENABLE__DigitalInput__, this);
			m_DigitalInputList.Add(ENABLE__DigitalInput__, ENABLE);
			GETLIST = new DigitalInput(GETLIST__DigitalInput__, this);
			m_DigitalInputList.Add(GETLIST__DigitalInput__, GETLIST);
			REFRESHLIST = new DigitalInput(REFRESHLIST__DigitalInput__, this);
			m_DigitalInputList.Add(REFRESHLIST__DigitalInput__, REFRESHLIST);
			RESETLIST = new DigitalInput(RESETLIST__DigitalInput__, this);
			m_DigitalInputList.Add(RESETLIST__DigitalInput__, RESETLIST);
			RESTART = new DigitalInput(RESTART__DigitalInput__, this);
			m_DigitalInputList.Add(RESTART__DigitalInput__, RESTART);
			REBOOT = new DigitalInput(REBOOT__DigitalInput__, this);
			m_DigitalInputList.Add(REBOOT__DigitalInput__, REBOOT);
			SETENCODE = new DigitalInput(SETENCODE__DigitalInput__, this);
			m_DigitalInputList.Add(SETENCODE__DigitalInput__, SETENCODE);
			SETDECODE = new DigitalInput(SETDECODE__DigitalInput__, this);
			m_DigitalInputList.Add(SETDECODE__DigitalInput__, SETDECODE);

			ENABLED = new DigitalOutput(ENABLED__DigitalOutput__, this);
			m_DigitalOutputList.Add(ENABLED__DigitalOutput__, ENABLED);

			SELECTION = new AnalogInput(SELECTION__AnalogSerialInput__, this);
			m_AnalogInputList.Add(SELECTION__AnalogSerialInput__, SELECTION);

			SELECTION_FB = new AnalogOutput(SELECTION_FB__AnalogSerialOutput__, this);
			m_AnalogOutputList.Add(SELECTION_FB__AnalogSerialOutput__, SELECTION_FB);
			LISTLENGTH = new AnalogOutput(LISTLENGTH__AnalogSerialOutput__, this);
			m_AnalogOutputList.Add(LISTLENGTH__AnalogSerialOutput__, LISTLENGTH);

			SEARCH = new StringInput(SEARCH__AnalogSerialInput__, 255, this);
			m_StringInputList.Add(SEARCH__AnalogSerialInput__, SEARCH);
			NAMESELECT = new StringInput(NAMESELECT__AnalogSerialInput__, 255, this);
			m_StringInputList.Add(NAMESELECT__AnalogSerialInput__, NAMESELECT);

			CURRENTNAME = new StringOutput(CURRENTNAME__AnalogSerialOutput__, this);
			m_StringOutputList.Add(CURRENTNAME__AnalogSerialOutput__, CURRENTNAME);

			NAMES = new InOutArray<StringOutput>(500u, this);
			// Loop variable i runs 0 to 499; array slot i+1 gets output index 3+i, so slot 1 is
			// output 3 and slot 500 is output 502.
			for (uint i = 0u; i < 500u; i++)
			{
				NAMES[i + 1u] = new StringOutput(NAMES__AnalogSerialOutput__ + i, this);
				m_StringOutputList.Add(NAMES__AnalogSerialOutput__ + i, NAMES[i + 1u]);
			}

			CONTROL_PORT = new UShortParameter(CONTROL_PORT__Parameter__, this);
			m_ParameterList.Add(CONTROL_PORT__Parameter__, CONTROL_PORT);
			IP_ADDRESS = new StringParameter(IP_ADDRESS__Parameter__, this);
			m_ParameterList.Add(IP_ADDRESS__Parameter__, IP_ADDRESS);

			// Only ENABLE has both a push and a release handler; the other digital inputs react to
			// push only.
			ENABLE.OnDigitalPush.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(ENABLE_OnPush_0), false));
			ENABLE.OnDigitalRelease.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(ENABLE_OnRelease_1), false));
			GETLIST.OnDigitalPush.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(GETLIST_OnPush_2), false));
			REFRESHLIST.OnDigitalPush.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(REFRESHLIST_OnPush_3), false));
			RESETLIST.OnDigitalPush.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(RESETLIST_OnPush_4), false));
			SETDECODE.OnDigitalPush.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(SETDECODE_OnPush_5), false));
			SETENCODE.OnDigitalPush.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(SETENCODE_OnPush_6), false));
			RESTART.OnDigitalPush.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(RESTART_OnPush_7), false));
			REBOOT.OnDigitalPush.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(REBOOT_OnPush_8), false));
			SELECTION.OnAnalogChange.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(SELECTION_OnChange_9), false));
			SEARCH.OnSerialChange.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(SEARCH_OnChange_10), false));
			NAMESELECT.OnSerialChange.Add(new InputChangeHandlerWrapper(new SmartThreadSPLUSGLobalEventHandler(NAMESELECT_OnChange_11), false));

			_SplusNVRAM.PopulateCustomAttributeList(true);
			NVRAM = _SplusNVRAM;
		}

		/// <summary>
		/// DECODER is created here; every input handler and FunctionMain dereference it, so it has
		/// to exist before any of them run.
		/// </summary>
		public override void LogosSimplSharpInitialize()
		{
			DECODER = new MeldeFen.SelvoTor();
		}

		public UserModuleClass_MELDEFEN_DECODER_CONTROL(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType)
			: base(InstanceName, ReferenceID, nEncodingType)
		{
		}

		/// <summary>
		/// Returns 1 when obj is null and 0 otherwise, an integer result in place of a bool.
		/// </summary>
		public int IsNull(object obj)
		{
			if (obj != null)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Declares no members, so this structure holds no data.
		/// </summary>
		[SplusStructAttribute(-1, true, false)]
		public class SplusNVRAM : SplusStructureBase
		{
			public SplusNVRAM(SplusObject __caller__)
				: base(__caller__)
			{
			}
		}

		/// <summary>
		/// Wraps CEvent so that each bool result becomes the integer 1 for true and 0 for false.
		/// </summary>
		public class __CEvent__ : CEvent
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
				if (!base.Reset())
				{
					return 0;
				}
				return 1;
			}

			public new int Set()
			{
				if (!base.Set())
				{
					return 0;
				}
				return 1;
			}

			/// <summary>
			/// Returns 1 if the event was signaled within timeOutInMs and 0 otherwise, as reported
			/// by base.Wait.
			/// </summary>
			public new int Wait(int timeOutInMs)
			{
				if (!base.Wait(timeOutInMs))
				{
					return 0;
				}
				return 1;
			}
		}

		/// <summary>
		/// Wraps CMutex with the same bool-to-integer conversion used by __CEvent__.
		/// </summary>
		public class __CMutex__ : CMutex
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

			/// <summary>
			/// Returns 1 when base.WaitForMutex reports success and 0 otherwise.
			/// </summary>
			public new int WaitForMutex()
			{
				if (!base.WaitForMutex())
				{
					return 0;
				}
				return 1;
			}
		}
	}
}
