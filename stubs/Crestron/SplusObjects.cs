// Stand-in for the Crestron processor's SIMPL+ runtime (Crestron.Logos.SplusObjects and
// SplusLibrary): the members the compiled modules call, plus the signal plumbing SplusHost drives.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public delegate object SmartThreadSPLUSGLobalEventHandler(object SenderObject);

    public class InputChangeHandlerWrapper
    {
        internal readonly SmartThreadSPLUSGLobalEventHandler Handler;
        public InputChangeHandlerWrapper(SmartThreadSPLUSGLobalEventHandler handler, bool unused) { Handler = handler; }
    }

    public class SignalEventArgs : EventArgs { }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    /// <summary>
    /// A named signal of a module; SplusHost gives each one its field name.
    /// </summary>
    public abstract class Signal
    {
        protected readonly SplusObject Owner;
        public string Name;
        protected Signal(SplusObject owner) { Owner = owner; }

        /// <summary>
        /// Handlers run at once, one after another, on the thread that set the input, and Set
        /// returns only after all of them finish; on a processor each SIMPL+ event runs on a thread
        /// of its own, so timing and overlap between events differ here.
        /// </summary>
        internal static void Raise(List<InputChangeHandlerWrapper> handlers)
        {
            foreach (var wrapper in handlers) wrapper.Handler(new SignalEventArgs());
        }
    }

    public class DigitalInput : Signal
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();
        public ushort Value { get; private set; }
        public DigitalInput(uint index, SplusObject owner) : base(owner) { }

        /// <summary>
        /// 0 to 1 is a push, 1 to 0 a release; the same value again does nothing.
        /// </summary>
        public void Set(ushort value)
        {
            if (value == Value) return;
            Value = value;
            Raise(value == 1 ? OnDigitalPush : OnDigitalRelease);
        }
    }

    public class AnalogInput : Signal
    {
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();
        public ushort UshortValue { get; private set; }
        public AnalogInput(uint index, SplusObject owner) : base(owner) { }

        public void Set(ushort value)
        {
            UshortValue = value;
            Raise(OnAnalogChange);
        }
    }

    /// <summary>
    /// A digital or analog output: a change of value is reported to the host.
    /// </summary>
    public abstract class UShortOutput : Signal
    {
        ushort _value;
        protected UShortOutput(SplusObject owner) : base(owner) { }
        public ushort Value
        {
            get { return _value; }
            set { if (value != _value) { _value = value; Owner.OutputChanged(Name, value.ToString()); } }
        }
    }

    public class DigitalOutput : UShortOutput
    {
        public DigitalOutput(uint index, SplusObject owner) : base(owner) { }
    }

    public class AnalogOutput : UShortOutput
    {
        public AnalogOutput(uint index, SplusObject owner) : base(owner) { }
    }

    public class UShortParameter : Signal
    {
        public ushort Value;
        public UShortParameter(uint index, SplusObject owner) : base(owner) { }
    }

    public class StringParameter : Signal
    {
        public string Value = "";
        public StringParameter(uint index, SplusObject owner) : base(owner) { }
        public override string ToString() { return Value; }
    }

    /// <summary>
    /// A string of fixed capacity: a longer value is cut. Compares by value with strings and with
    /// other CrestronStrings.
    /// </summary>
    public class CrestronString
    {
        readonly int _capacity;
        string _value = "";
        internal SplusObject Owner;
        public string Name;

        public CrestronString(CrestronStringEncoding encoding, int capacity, SplusObject owner)
        {
            _capacity = capacity;
            Owner = owner;
        }

        public virtual void UpdateValue(string value)
        {
            value = value ?? "";
            _value = value.Length > _capacity ? value.Substring(0, _capacity) : value;
        }

        public void UpdateValue(CrestronString value) { UpdateValue(value.ToString()); }

        public override string ToString() { return _value; }

        public static explicit operator CrestronString(string value)
        {
            var text = new CrestronString(CrestronStringEncoding.eEncodingASCII, int.MaxValue, null);
            text.UpdateValue(value);
            return text;
        }

        static string Text(CrestronString value) { return (object)value == null ? null : value._value; }
        public static bool operator ==(CrestronString a, CrestronString b) { return Text(a) == Text(b); }
        public static bool operator !=(CrestronString a, CrestronString b) { return Text(a) != Text(b); }
        public static bool operator ==(CrestronString a, string b) { return Text(a) == b; }
        public static bool operator !=(CrestronString a, string b) { return Text(a) != b; }
        public static bool operator ==(string a, CrestronString b) { return a == Text(b); }
        public static bool operator !=(string a, CrestronString b) { return a != Text(b); }
        public override bool Equals(object obj) { return obj != null && obj.ToString() == _value; }
        public override int GetHashCode() { return _value.GetHashCode(); }
    }

    public class StringInput : CrestronString
    {
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();
        public StringInput(uint index, int length, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, length, owner) { }

        public void Set(string value)
        {
            UpdateValue(value);
            Signal.Raise(OnSerialChange);
        }
    }

    public class StringOutput : CrestronString
    {
        public StringOutput(uint index, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, 65535, owner) { }

        public override void UpdateValue(string value)
        {
            base.UpdateValue(value);
            Owner.OutputChanged(Name, ToString());
        }
    }

    /// <summary>
    /// Signals numbered from 1, as the modules index them.
    /// </summary>
    public class InOutArray<T> : System.Collections.IEnumerable
    {
        readonly T[] _items;
        public InOutArray(uint size, SplusObject owner) { _items = new T[size + 1]; }
        public T this[uint index] { get { return _items[index]; } set { _items[index] = value; } }
        public T this[int index] { get { return _items[index]; } set { _items[index] = value; } }

        public System.Collections.IEnumerator GetEnumerator()
        {
            for (int i = 1; i < _items.Length; i++) yield return _items[i];
        }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int id, bool a, bool b) { }
    }

    /// <summary>
    /// Keeps nothing and saves nothing, so a structure held in NVRAM lasts only as long as the
    /// process, whereas the processor keeps nonvolatile memory across restarts.
    /// </summary>
    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }
        public void PopulateCustomAttributeList(bool value) { }
    }

    public class SocketInfo
    {
        public SocketInfo(int id, SplusObject owner) { }

        public string ResolveHostName(string hostName)
        {
            return Dns.GetHostAddresses(hostName)[0].ToString();
        }
    }

    public class Wait
    {
        internal Timer Timer;
        internal List<Wait> List;

        public void RemoveFromList()
        {
            lock (List) List.Remove(this);
        }
    }

    public abstract class SplusObject
    {
        public delegate void WaitFunction(object stateInfo);

        readonly string _instanceName;
        readonly List<Wait> _waits = new List<Wait>();
        internal Action<string, string> OnOutput;

        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, Signal> m_ParameterList = new Dictionary<uint, Signal>();
        protected SplusStructureBase NVRAM;

        protected SplusObject(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType)
        {
            _instanceName = InstanceName;
        }

        public abstract object FunctionMain(object obj);
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        internal void OutputChanged(string name, string value)
        {
            if (OnOutput != null) OnOutput(name, value);
        }

        public string GetSymbolInstanceName() { return _instanceName; }

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusThreadStartCode(Wait wait) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }

        /// <summary>
        /// SplusHost runs FunctionMain only after both initialise steps, so there is nothing to wait for.
        /// </summary>
        protected void WaitForInitializationComplete() { }

        protected void ObjectCatchHandler(Exception e)
        {
            Console.WriteLine("[{0}] {1}", _instanceName, e);
        }

        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }

        protected void Trace(string format, params object[] args)
        {
            Console.WriteLine("[{0}] {1}", _instanceName, string.Format(format, args));
        }

        /// <summary>
        /// Calls back on a timer thread after the given time in hundredths of a second.
        /// </summary>
        protected void CreateWait(string name, int hundredths, WaitFunction callback)
        {
            var wait = new Wait { List = _waits };
            lock (_waits) _waits.Add(wait);
            wait.Timer = new Timer(state => callback(wait), null, hundredths * 10, Timeout.Infinite);
        }

        protected void MakeString(CrestronString target, string format, params object[] args)
        {
            target.UpdateValue(string.Format(format, args));
        }
    }
}

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) { return value != 0; }
        public static int BoolToInt(bool value) { return value ? 1 : 0; }
    }
}
