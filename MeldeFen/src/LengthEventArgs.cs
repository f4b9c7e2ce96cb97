/*
 * Event data pairing a ushort length with a string identifier.
 */
using System;
namespace MeldeFen
{
	public class LengthEventArgs : EventArgs
	{
		ushort length;
		string id;

		public ushort Length
		{
			get { return length; }
			set { length = value; }
		}

		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		public LengthEventArgs() 
		{
		}

		/// <summary>
		/// The instance argument becomes ID; the empty constructor leaves ID null and Length zero.
		/// </summary>
		public LengthEventArgs(string instance, ushort length)
		{
			Length = length;
			ID = instance;
		}
	}
}
