/*
 * Exception that keeps a collection of WiaProperty items and lists them in its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ClickScan
{
	public class SetPropertyException : Exception
	{
		public ICollection<WiaProperty> Properties { get; private set; }

		/// <summary>
		/// Message joins each item's ToString with commas; a null collection makes string.Join
		/// throw.
		/// </summary>
		public SetPropertyException(string message, ICollection<WiaProperty> properties)
			: base(message + " Properties: " + string.Join(",", properties))
		{
			Properties = properties;
		}
	}
}
