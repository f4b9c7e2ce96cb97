/*
 * Event payload carrying a device's source name, ID and index, set through properties or the
 * three-argument constructor.
 */
using System;

namespace MeldeFen
{
	public class DeviceEventArgs : EventArgs
	{
		string sourceName;
		string instance;
		ushort index;

		public string SourceName { get { return sourceName; } set { sourceName = value; } }
		public string ID { get { return instance; } set { instance = value; } }
		public ushort Index { get { return index; } set { index = value; } }

		/// <summary>
		/// Leaves both strings null and Index zero until the properties are set.
		/// </summary>
		public DeviceEventArgs() : base()
		{

		}
		/// <summary>
		/// Arguments run ID, index, then name, so the last one fills SourceName.
		/// </summary>
		public DeviceEventArgs(string instance, ushort idx, string name)
			: base()
		{
			SourceName = name;
			ID = instance;
			Index = idx;
		}
	}
}
