/*
 * Byte codes for item types, kept in separate ranges with gaps: frame kinds from 0x00, status
 * codes from 0x14, power and supply states, version data, and trace codes near 0xC8. Each value
 * has to fit into a byte.
 */
using System;

namespace DaliCommunication
{
	public enum TypDaliItemTyp : byte
	{
		Nothing,
		OneByte,
		Reply,
		TwoByte = 0x05,
		Syrovio = 0x06,
		ThreeByte = 0x07,
		RS232 = 0x0A,
		RS232Reply = 0x0B,
		RS232TimeOut = 0x0C,
		RS232Any = 0x0D,
		Unknown = 0x14,
		Error = 0x15,
		NoPort = 0x16,

		QueryPower = 0x1E,
		PowerOn = 0x1F,
		PowerOff = 0x20,
		SystemFailure = 0x21,
		OverVoltage = 0x28,
		NoOverVoltage = 0x29,

		Version = 0x33,
		Serial = 0x35,
		Feature = 0x38,

		ResetTimer = 0x41,

		SpyOn = 0x47,
		SpyOff = 0x48,

		SupplyOff = 0x51,
		SupplyOn = 0x52,
		SupplyGoOn = 0x53,
		SupplyOnLow = 0x54,
		SupplyOnHigh = 0x55,
		SupplyShortCircuit = 0x5A,
		SupplyOverload = 0x5C,
		SupplyExternalVoltage = 0x5E,
		SupplyOvervoltage = 0x5F,
		SupplyUnknown = 0x60,

		TraceNumber = 0xC8,
		TraceVariable = 0xC9,

        SignalUdp = 0xCA,

		/// <summary>
		/// 0xFF is the largest value a byte enum can hold, so no code can be placed above it.
		/// </summary>
		UnknownCommand = 0xFF
    }
}
