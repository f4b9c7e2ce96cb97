/*
 * Event data that hands a source's name and identifier to event handlers.
 */
using System;


using Crestron.SimplSharp;                          					// For Basic SIMPL#Pro classes
using Crestron.SimplSharp.CrestronIO;

using Newtonsoft.Json;

namespace MeldeFen
{
    public class SourceEventArgs : EventArgs
    {
        public string SourceName { get; set; }
        public string ID { get; set; }

        /// <summary>
        /// The first argument becomes ID and the second becomes SourceName, the reverse of the
        /// property order.
        /// </summary>
        public SourceEventArgs(string instance, string name)
        {
            this.SourceName = name;
            this.ID = instance;
        }

        /// <summary>
        /// Both properties stay null until they are set.
        /// </summary>
        public SourceEventArgs() { }
    }
}
