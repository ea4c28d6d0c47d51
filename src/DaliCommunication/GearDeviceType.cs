/*
 * Gear device type numbers 0 to 9, with All set to 255 outside that range.
 */
using System;

namespace DaliCommunication
{
	public enum GearDeviceType
	{
		FluorescentLamp				= 0,
		EmergencyLighting			= 1,
		DischargeLamps				= 2,
		HalogenLamps				= 3,
		IncandescentLamps			= 4,
		Converter					= 5,
		LED							= 6,
		Switching					= 7,
		Color						= 8,
		Sequenzer					= 9,
		All							= 255
	}
}
