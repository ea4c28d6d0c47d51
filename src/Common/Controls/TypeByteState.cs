/*
 * Enumeration of states for a byte value, including cleared, invalid and multi-port.
 */
using System;

namespace Common.Controls
{
	public enum TypeByteState
	{
		Clear,
		Invalid,
		MultiPort,
		Range,
		Value
	}
}
