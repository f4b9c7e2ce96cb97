// Stand-in for the processor's side that loads SIMPL+ modules (not part of the Crestron API): it
// starts a module as the processor does, sets its parameters and inputs by their field names and
// reports its output changes. The example and the tests both drive the modules through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Crestron.Logos.SplusObjects
{
    public class SplusHost
    {
        readonly Dictionary<string, Dictionary<string, object>> _signals = new Dictionary<string, Dictionary<string, object>>();

        /// <summary>
        /// Called with "Instance.OUTPUT" and the new value on every output change.
        /// </summary>
        public Action<string, string> Output = delegate { };

        /// <summary>
        /// Creates the module, runs both initialise steps, sets the parameters, then FunctionMain.
        /// </summary>
        public T Start<T>(string instanceName, IDictionary<string, string> parameters) where T : SplusObject
        {
            var module = (T)Activator.CreateInstance(typeof(T), instanceName, instanceName, CrestronStringEncoding.eEncodingASCII);
            module.LogosSplusInitialize();
            module.LogosSimplSharpInitialize();
            var signals = new Dictionary<string, object>();
            foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                var value = field.GetValue(module);
                if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(InOutArray<>))
                {
                    int index = 1;
                    foreach (var item in (IEnumerable)value) Label(signals, string.Format("{0}[{1}]", field.Name, index++), item);
                }
                else Label(signals, field.Name, value);
            }
            module.OnOutput = (name, value) => Output(instanceName + "." + name, value);
            _signals[instanceName] = signals;
            foreach (var parameter in parameters)
            {
                object signal;
                signals.TryGetValue(parameter.Key, out signal);
                if (signal is UShortParameter) ((UShortParameter)signal).Value = ushort.Parse(parameter.Value);
                else if (signal is StringParameter) ((StringParameter)signal).Value = parameter.Value;
            }
            module.FunctionMain(null);
            return module;
        }

        static void Label(Dictionary<string, object> signals, string name, object signal)
        {
            if (signal is Signal) ((Signal)signal).Name = name;
            else if (signal is StringInput || signal is StringOutput) ((CrestronString)signal).Name = name;
            else return;
            signals[name] = signal;
        }

        /// <summary>
        /// Takes a typed line "Instance SIGNAL value": a digital input 1, 0 or pulse, an analog input
        /// a number, a string input the rest of the line. Returns a message when the line can't be
        /// applied, else null.
        /// </summary>
        public string Apply(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 3);
            var text = parts.Length > 2 ? parts[2] : "";
            Dictionary<string, object> signals;
            object signal = null;
            if (!_signals.TryGetValue(parts[0], out signals)) return "Unknown instance: " + parts[0];
            if (parts.Length < 2 || !signals.TryGetValue(parts[1], out signal)) return "Unknown signal: " + line.Trim();
            ushort number;
            if (signal is DigitalInput && (text == "1" || text == "0" || text == "pulse"))
            {
                ((DigitalInput)signal).Set(text == "0" ? (ushort)0 : (ushort)1);
                if (text == "pulse") ((DigitalInput)signal).Set(0);
            }
            else if (signal is AnalogInput && ushort.TryParse(text, out number)) ((AnalogInput)signal).Set(number);
            else if (signal is StringInput) ((StringInput)signal).Set(text);
            else return "Not an input, or a value it can't take: " + line.Trim();
            return null;
        }
    }
}
