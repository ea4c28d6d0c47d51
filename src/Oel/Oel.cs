/*
 * Turns configuration data into the binary sections of an OEL stream, and keeps a variable table
 * for naming compiled addresses. Each container gathers its entries and is prepared by MakeReady,
 * which captures, sorts and fills gaps. It then writes one section to a MemoryStream: a type byte,
 * a 4-byte data size, a 2-byte element count, a 2-byte element size field, and the elements.
 * MakeReady must run before WriteToMemoryStream, because element order and the gap entries that
 * make position equal channel or index are only set there. The coupler container fills the jump
 * list container it is given and points couplers at jump lists by their sorted position, so both
 * must be written from that same prepared state.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Common;
using DaliControlGear;
using System.IO;

namespace Oel
{
	#region step

	/// <summary>
	/// One 8-byte step record; it is serialized as stepId, parameter, then data, which is not the
	/// field order.
	/// </summary>
	public class Oel_Step
	{
		public UInt16 stepId = 0;
		public UInt32 data = 0;
		public UInt16 parameter = 0;

		public Oel_Step()
		{
		}

		/// <summary>
		/// Returns all three fields to zero, the same state as a freshly constructed step.
		/// </summary>
		public void Reset()
		{
			stepId = 0;
			data = 0;
			parameter = 0;
		}

		public Oel_Step(UInt16 stepId, UInt32 data, UInt16 parameter)
		{
			this.stepId    = stepId;
			this.data      = data;
			this.parameter = parameter;
		}

		public override String ToString()
		{
			return "    Step: Id = " + stepId + ", Data = " + data + " (0x" + data.ToString("X8") + ")" + ", Para = " + parameter + " (0x" + parameter.ToString("X4") + ")";
		}

		/// <summary>
		/// Writes 2 bytes of stepId, 2 bytes of parameter, then 4 bytes of data; the one 4-byte
		/// buffer is reused, so only its first 2 bytes matter for the 16-bit writes.
		/// </summary>
		public void WriteStepToMemoryStream(System.IO.MemoryStream stream)
		{
			Byte[] byteBuffer = new Byte[4];

			Binary.SetUInt16(byteBuffer, 0, stepId);
			stream.Write(byteBuffer, 0, 2);

			Binary.SetUInt16(byteBuffer, 0, parameter);
			stream.Write(byteBuffer, 0, 2);

			Binary.SetUInt32(byteBuffer, 0, data);
			stream.Write(byteBuffer, 0, 4);
		}
	}
	#endregion

	#region BallastContainer & Ballast

	public class Oel_BallastContainer
	{
		/// <summary>
		/// Only ports 0 to 3 are accepted; together with the 0 to 63 short address range this
		/// bounds GetBallast.
		/// </summary>
		private const Byte locConMaxPortSize = 4;

		/// <summary>
		/// Holds at most one ballast per port and short address when filled through GetBallast;
		/// AddBallast appends without that check.
		/// </summary>
		public List<Oel_Ballast> container = null;

		public Oel_BallastContainer()
		{
			container = new List<Oel_Ballast>();
		}

		public void Clear()
		{
			container.Clear();
		}

		public Boolean AddBallast(Oel_Ballast ballast)
		{
			container.Add(ballast);

			return true;
		}

		/// <summary>
		/// Returns the ballast for the port and short address, creating and appending one with
		/// default settings if none exists. It returns null for port 4 or above or address 64 or
		/// above. Asking twice for (1, 10) yields the same object.
		/// </summary>
		public Oel_Ballast GetBallast(Byte port, Byte shortAddress)
		{
			if (port >= locConMaxPortSize || shortAddress >= 64)
				return null;

			foreach (Oel_Ballast current in container)
			{
				if ((current.port == port) && (current.shortAddress == shortAddress))
					return current;
			}

			Oel_Ballast ballast = new Oel_Ballast(port, shortAddress);
			AddBallast(ballast);

			return ballast;
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			StringBuilder text = new StringBuilder();

			text.AppendLine("Ballast Container");

			foreach (Oel_Ballast ballast in container)
			{
				text.Append(ballast.ToString());
			}

			text.AppendLine("<-");

			return text.ToString();
		}

		/// <summary>
		/// Captures configuration first, then sorts by port and address so the written section is
		/// ordered; an empty container stays unsorted and writes nothing.
		/// </summary>
		public void MakeReady(ControlGearConfigContainer controlGearConfigContainer)
		{
			CaptureConfig(controlGearConfigContainer);

			if (container.Count == 0)
				return;

			container.Sort(CompareByIndex);
		}

		/// <summary>
		/// Orders by port, then by short address: (0, 63) sorts before (1, 0), and equal pairs
		/// return 0.
		/// </summary>
		private static Int32 CompareByIndex(Oel_Ballast x, Oel_Ballast y)
		{
			if ((x.port < y.port) || ((x.port == y.port) && (x.shortAddress < y.shortAddress)))
			{
				return -1;
			}
			else
			{
				if ((x.port > y.port) || ((x.port == y.port) && (x.shortAddress > y.shortAddress)))
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Writes the ballast section: the type byte, a data size of count times
		/// OelConst.BallastSize, the count as 16 bits and BallastSize, then each ballast in sorted
		/// order. Nothing is written when empty.
		/// </summary>
		public void WriteToMemoryStream(MemoryStream stream)
		{
			if (container.Count == 0)
				return;

			Byte[] byteBuffer = new Byte[4];
			UInt32 linkLine = 0;

			linkLine = (UInt32)(container.Count * OelConst.BallastSize);

			//Ballast
			stream.WriteByte(OelConst.HeaderType_Ballast);
			Binary.SetUInt32(byteBuffer, 0, linkLine);
			stream.Write(byteBuffer, 0, 4);
			Binary.SetUInt16(byteBuffer, 0, (UInt16)container.Count);
			stream.Write(byteBuffer, 0, 2);
			Binary.SetUInt16(byteBuffer, 0, OelConst.BallastSize);
			stream.Write(byteBuffer, 0, 2);

			foreach (Oel_Ballast current in container)
			{
				current.WriteToMemoryStream(stream);
			}
		}

		#region capture

		/// <summary>
		/// Copies each control gear entry that has a valid port and a short address below 64 into
		/// the matching ballast, created on demand; a null container is ignored. A later entry with
		/// the same port and address overwrites the valid fields set by an earlier one.
		/// </summary>
		public void CaptureConfig(DaliControlGear.ControlGearConfigContainer controlGearConfigContainer)
		{
			if (controlGearConfigContainer == null)
				return;


			ControlGearConfig102 controlGearConfig = null;

			for (Int32 i = 0; i < controlGearConfigContainer.Count; i++)
			{
				// The cast expects every element to be a ControlGearConfig102; any other type
				// throws InvalidCastException.
				controlGearConfig = (ControlGearConfig102)controlGearConfigContainer.GetElement(i);

				if ((controlGearConfig.port.Valid == false) || (controlGearConfig.shortAddress.Valid == false) || (controlGearConfig.shortAddress.Wert >= 64))
					continue;

				Oel_Ballast ballast = GetBallast(controlGearConfig.port.Wert, controlGearConfig.shortAddress.Wert);

				ballast.CaptureConfig(controlGearConfig);
			}
		}
		#endregion
	}

	/// <summary>
	/// Structure used within the OEL-file
	/// </summary>
	/// <remarks>
	/// Ballast description
	/// </remarks>
	public class Oel_Ballast
	{
		/// <summary>
		/// Defaults used when the configuration gives no valid value: fade rate 7, fade time 0,
		/// minimum levels 85, and maximum, power-on and failure levels 254.
		/// </summary>
		public Byte port = 0;
		public Byte shortAddress = 0;
		public Byte group0_7 = 0;
		public Byte group8_15 = 0;
		public Byte fadeRate = 7;
		public Byte fadeTime = 0;
		public Byte levelPhysMin = 85;
		public Byte levelMin = 85;
		public Byte levelMax = 254;
		public Byte levelPowerOn = 254;
		public Byte levelSysFailure = 254;
		/// <summary>
		/// Sixteen scene levels; the constructor sets each to 0xFF, and CaptureConfig replaces only
		/// entries whose source value is valid.
		/// </summary>
		public Byte[] scenes = new Byte[16];
		public Byte relayIndex = 0;

		public Oel_Ballast(Byte port, Byte shortAddress)
		{
			this.port = port;
			this.shortAddress = shortAddress;

			for (Byte i = 0; i < 16; i++)
			{
				scenes[i] = 0xFF;
			}
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			StringBuilder text = new StringBuilder();

			text.AppendLine("  Ballast: " + Common.DaliHelper.PortToString(port) + "-" + shortAddress);
			text.AppendLine("    Group 0-7 = 0x" + group0_7.ToString("X"));
			text.AppendLine("    Group 8-15 = 0x" + group8_15.ToString("X"));
			text.AppendLine("    FadeRate = " + fadeRate);
			text.AppendLine("    FadeTime = " + fadeTime);
			text.AppendLine("    LevelPhysMin = " + levelPhysMin);
			text.AppendLine("    LevelMin = " + levelMin);
			text.AppendLine("    LevelMax = " + levelMax);
			text.AppendLine("    LevelPowerOn = " + levelPowerOn);
			text.AppendLine("    LevelFailure = " + levelSysFailure);
			text.AppendLine("    Scene 0 = " + scenes[0]);
			text.AppendLine("    Scene 1 = " + scenes[1]);
			text.AppendLine("    Scene 2 = " + scenes[2]);
			text.AppendLine("    Scene 3 = " + scenes[3]);
			text.AppendLine("    Scene 4 = " + scenes[4]);
			text.AppendLine("    Scene 5 = " + scenes[5]);
			text.AppendLine("    Scene 6 = " + scenes[6]);
			text.AppendLine("    Scene 7 = " + scenes[7]);
			text.AppendLine("    Scene 8 = " + scenes[8]);
			text.AppendLine("    Scene 9 = " + scenes[9]);
			text.AppendLine("    Scene 10 = " + scenes[10]);
			text.AppendLine("    Scene 11 = " + scenes[11]);
			text.AppendLine("    Scene 12 = " + scenes[12]);
			text.AppendLine("    Scene 13 = " + scenes[13]);
			text.AppendLine("    Scene 14 = " + scenes[14]);
			text.AppendLine("    Scene 15 = " + scenes[15]);
			text.AppendLine("    Relay = " + relayIndex);
			text.AppendLine("  <-");

			return text.ToString();
		}

		/// <summary>
		/// Writes 28 bytes in fixed order: port, short address, the two group masks, fade rate,
		/// fade time, five levels, 16 scenes and the relay index.
		/// </summary>
		public void WriteToMemoryStream(MemoryStream stream)
		{
			stream.WriteByte(port);
			stream.WriteByte(shortAddress);
			stream.WriteByte(group0_7);
			stream.WriteByte(group8_15);
			stream.WriteByte(fadeRate);
			stream.WriteByte(fadeTime);
			stream.WriteByte(levelPhysMin);
			stream.WriteByte(levelMin);
			stream.WriteByte(levelMax);
			stream.WriteByte(levelPowerOn);
			stream.WriteByte(levelSysFailure);

			for (Byte i = 0; i < 16; i++)
			{
				stream.WriteByte(scenes[i]);
			}

			stream.WriteByte(relayIndex);
		}

		#region capture

		/// <summary>
		/// Folds the 16 group flags into two masks and copies every other setting only when its
		/// source is valid, so invalid entries keep the current value. The group masks are always
		/// rebuilt from zero, and the group flags are read without a validity check.
		/// </summary>
		public void CaptureConfig(DaliControlGear.ControlGearConfig102 ballast)
		{
			//group

			group0_7 = 0;

			// Group b passes bit index b into group0_7; group 8 + b passes index b into group8_15,
			// so group 9 uses index 1 of the second mask.
			for (Byte b = 0; b < 8; b++)
			{
				if (ballast.groups[b].Wert == true)
				{
					Binary.SetBit(ref group0_7, b);
				}
			}

			group8_15 = 0;

			for (Byte b = 0; b < 8; b++)
			{
				if (ballast.groups[b + 8].Wert == true)
				{
					Binary.SetBit(ref group8_15, b);
				}
			}

			//fadeRate;
			if (ballast.fadeRate.Valid) fadeRate = ballast.fadeRate.Wert;

			//fadeTime;
			if (ballast.fadeTime.Valid) fadeTime = ballast.fadeTime.Wert;

			//levelPhysMin;
			if (ballast.levelPhysMin.Valid) levelPhysMin = ballast.levelPhysMin.Wert;

			//levelMin;
			if (ballast.levelMin.Valid) levelMin = ballast.levelMin.Wert;

			//levelMax;
			if (ballast.levelMax.Valid) levelMax = ballast.levelMax.Wert;

			//levelPowerOn;
			if (ballast.levelPowerOn.Valid) levelPowerOn = ballast.levelPowerOn.Wert;

			//levelSysFailure;
			if (ballast.levelSysFailure.Valid) levelSysFailure = ballast.levelSysFailure.Wert;

			//scenes[i]
			for (Byte b = 0; b < 16; b++)
			{
				if (ballast.scenes[b].Valid)
				{
					scenes[b] = ballast.scenes[b].Wert;
				}
			}

			//relayIndex
			if(ballast.relayIndex.Valid) relayIndex  = ballast.relayIndex.Wert;
		}
		#endregion
	}
	#endregion

	#region CouplerContainer & Coupler

	public class Oel_CouplerContainer
	{
		/// <summary>
		/// Accepts ports 0 to 3, plus port 255, which ToString shows as UDP.
		/// </summary>
		private const Byte locConMaxPortSize = 4;

		public List<Oel_Coupler> container = null;

		public Oel_CouplerContainer()
		{
			container = new List<Oel_Coupler>();
		}

		public void Clear()
		{
			container.Clear();
		}

		public Boolean AddCoupler(Oel_Coupler coupler)
		{
			container.Add(coupler);

			return true;
		}

		/// <summary>
		/// Gets or creates a coupler by port and address. Accepted are ports 0 to 3 with addresses
		/// 0 to 63, or port 255 with addresses 0 to 15; anything else returns null. For example,
		/// (255, 15) passes and (255, 16) does not.
		/// </summary>
		public Oel_Coupler GetCoupler(Byte port, Byte shortAddress)
		{
			if ( !((port <  locConMaxPortSize || port == 255) &&
				    (shortAddress < 64 && (port != 255 || shortAddress < 16))) )
				return null;


			foreach (Oel_Coupler current in container)
			{
				if ((current.port == port) && (current.shortAddress == shortAddress))
					return current;
			}

			Oel_Coupler coupler = new Oel_Coupler(port, shortAddress);
			AddCoupler(coupler);

			return coupler;
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			StringBuilder text = new StringBuilder();

			text.AppendLine("Coupler Container");

			foreach (Oel_Coupler coupler in container)
			{
				text.Append(coupler.ToString());
			}

			text.AppendLine("<-");

			return text.ToString();
		}

		/// <summary>
		/// Rebuilds jump lists from the input device channel configuration and adds couplers. A
		/// single-channel device gets a coupler pointing straight at its event list. A
		/// multi-channel device gets a jump list mapping channels to event lists, plus a coupler
		/// pointing at that list. Existing couplers stay in the container and new ones are
		/// appended; channel entries get version 1 or 2 where none was set.
		/// </summary>
		public void MakeReady(Oel_JumpListContainer jumpListContainer, DaliInputDevice.InputDeviceChannelConfigContainer channelConfigContainer, Oel_EventListContainer eventListContainer)
		{
			DaliInputDevice.InputDeviceChannelConfig channelConfig = null;
			DaliInputDevice.InputDeviceChannelConfig prevChannelConfig = null;

			Oel_Coupler coupler = null;

			Int32 i, iCount;

			// The jump list container is cleared first, so it reflects only this call's channel
			// configuration.
			jumpListContainer.Clear();
			channelConfigContainer.MakeReady();

			iCount = channelConfigContainer.Count;

			// Consolidate: Prepare JumpLists for multiple channel input devices 
			// Coupler for single channel input devices 
			// and calculate version-information
			//
			for (i = 0; i < iCount; i++)
			{
				channelConfig = (DaliInputDevice.InputDeviceChannelConfig)channelConfigContainer.GetElement(i);

				//Versuch.EventListId aus dem Event-Namen zu ermitteln 
				if (channelConfig.eventListId.Valid == false)
				{
					if (channelConfig.eventListName.Valid == true)
					{
						// When only a name is given, the id is looked up by name. A result of
						// 0xffff means no match and leaves the id invalid, so the channel is
						// skipped below.
						UInt16 id = eventListContainer.GetEventListId(channelConfig.eventListName.Text);

						if (id != 0xffff)
						{
							channelConfig.eventListId.ValidWert = id;
						}
					}
				}

				// Only ids below 0x8000 are linked, since the range from 0x8000 marks jump list
				// references in couplers.
				if ((channelConfig.eventListId.Valid == true) && (channelConfig.eventListId.Wert < 0x8000))
				{
					// A channel of the same device as the previous entry joins that device's jump
					// list; this groups only channels that sit next to each other in the
					// container.
					if (channelConfig.IsInputDeviceEqual(prevChannelConfig) == true)
					{
						jumpListContainer.AddJump(channelConfig.port.Wert, channelConfig.shortAddress.Wert, channelConfig.channel.Wert, channelConfig.eventListId.Wert);

						if (channelConfig.version.Valid == false)
							channelConfig.version.ValidWert = 2;
					}
					else
					{
						// test auf 1 Kanal
						if (channelConfigContainer.GetInputDeviceChannelCount(channelConfig.port.Wert, channelConfig.shortAddress.Wert) > 1)
						{
							// The first channel of a device with more than one configured channel
							// also starts a jump list; its later channels are caught by the
							// previous-entry check.
							jumpListContainer.AddJump(channelConfig.port.Wert, channelConfig.shortAddress.Wert, channelConfig.channel.Wert, channelConfig.eventListId.Wert);

							if (channelConfig.version.Valid == false)
								channelConfig.version.ValidWert = 2;
						}
						else
						{
							// A single-channel device gets a direct coupler, appended without
							// GetCoupler's range or duplicate check.
							coupler = new Oel_Coupler(channelConfig.port.Wert, channelConfig.shortAddress.Wert);
							coupler.eventListId = channelConfig.eventListId.Wert;
							AddCoupler(coupler);

							if (channelConfig.version.Valid == false)
								channelConfig.version.ValidWert = 1;
						}
					}
				}

				prevChannelConfig = channelConfig;
			}



			// Jump lists are gap-filled and sorted by port and address before coupler ids are
			// assigned, because each id encodes a list's final position.
			jumpListContainer.MakeReady();
			iCount = jumpListContainer.Count;

			for (i = 0; i < iCount; i++)
			{
				Oel_JumpList joList = jumpListContainer.GetJumpList(i);
				coupler = new Oel_Coupler(joList.port, joList.shortAddress);
				// The id is 0x8000 plus the jump list's position; the third list (index 2) gives
				// 0x8002, and Oel_Coupler.ToString decodes it the same way.
				coupler.eventListId = (UInt16)(0x8000 + i);
				AddCoupler(coupler);

				if (channelConfig.version.Valid == false)
					channelConfig.version.ValidWert = 2;
			}

			// Final order is by port then address, the same ordering used for ballasts and jump
			// lists.
			container.Sort(CompareByIndex);
		}

		private static Int32 CompareByIndex(Oel_Coupler x, Oel_Coupler y)
		{
			if ((x.port < y.port) || ((x.port == y.port) && (x.shortAddress < y.shortAddress)))
			{
				return -1;
			}
			else
			{
				if ((x.port > y.port) || ((x.port == y.port) && (x.shortAddress > y.shortAddress)))
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Same header layout as the ballast section, using CouplerSize; each coupler writes 4
		/// bytes.
		/// </summary>
		public void WriteToMemoryStream(MemoryStream stream)
		{
			if (container.Count == 0)
				return;

			Byte[] byteBuffer = new Byte[4];
			UInt32 linkLine = 0;

			linkLine = (UInt32)(container.Count * OelConst.CouplerSize);

			//Coupler
			stream.WriteByte(OelConst.HeaderType_Coupler);
			Binary.SetUInt32(byteBuffer, 0, linkLine);
			stream.Write(byteBuffer, 0, 4);
			Binary.SetUInt16(byteBuffer, 0, (UInt16)container.Count);
			stream.Write(byteBuffer, 0, 2);
			Binary.SetUInt16(byteBuffer, 0, OelConst.CouplerSize);
			stream.Write(byteBuffer, 0, 2);

			foreach (Oel_Coupler current in container)
			{
				current.WriteToMemoryStream(stream);
			}
		}
	}

	public class Oel_Coupler
	{
		public Byte shortAddress = 0;
		public Byte port = 0;
		/// <summary>
		/// Stays 0xffff until assigned. Values below 0x8000 name an event list; values from 0x8000
		/// name a jump list index offset by 0x8000.
		/// </summary>
		public UInt16 eventListId = 0xffff;

		public Oel_Coupler()
		{
		}

		public Oel_Coupler(Byte port, Byte shortAddress)
		{
			this.port = port;
			this.shortAddress = shortAddress;
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			StringBuilder text = new StringBuilder();

			if (port == 255)
			{
				text.AppendLine("  Coupler: UDP-" + shortAddress);
			}
			else
			{
				text.AppendLine("  Coupler: " + Common.DaliHelper.PortToString(port) + "-" + shortAddress);
			}

			if (eventListId < 0x8000)
			{
				text.AppendLine("    EventListId: 0x" + eventListId.ToString("X") + " (EventList " + eventListId.ToString() + ")");
			}
			else
			{
				text.AppendLine("    EventListId: 0x" + eventListId.ToString("X") + ", (JumpList: " + (eventListId - 0x8000).ToString() + ")");
			}
			
			text.AppendLine("  <-");

			return text.ToString();
		}

		/// <summary>
		/// Writes port, short address and the 2-byte event list id, 4 bytes in all.
		/// </summary>
		public void WriteToMemoryStream(MemoryStream stream)
		{
			Byte[] temp = new Byte[2];

			stream.WriteByte(port);
			stream.WriteByte(shortAddress);

			Binary.SetUInt16(temp, 0, eventListId);
			stream.Write(temp, 0, 2);

		}
	}
	#endregion

	#region JumpListContainer & JumpList

	public class Oel_JumpListContainer
	{
		public List<Oel_JumpList> container = null;

		public Oel_JumpListContainer()
		{
			container = new List<Oel_JumpList>();
		}

		public void Clear()
		{
			container.Clear();
		}

		public Int32 Count { get { return container.Count; } }

		/// <summary>
		/// Returns null for an index at or beyond Count.
		/// </summary>
		public Oel_JumpList GetJumpList(Int32 index)
		{
			{
				if (index < container.Count)
					return container[index];
			}

			return null;
		}

		public Boolean AddJumpList(Oel_JumpList jumpList)
		{
			container.Add(jumpList);
			return true;
		}

		/// <summary>
		/// Appends a jump for the channel to the list with the given port and address, creating the
		/// list on first use; a repeated channel is added again, not replaced.
		/// </summary>
		public void AddJump(Byte port, Byte shortAddress, Byte channel, UInt16 eventListId)
		{
			Oel_Jump jump = new Oel_Jump(channel, eventListId);

			foreach (Oel_JumpList jumpList in container)
			{
				if (jumpList.port == port && jumpList.shortAddress == shortAddress)
				{
					jumpList.AddJump(jump);
					return;
				}
			}

			Oel_JumpList newList = new Oel_JumpList(port, shortAddress);
			newList.AddJump(jump);

			container.Add(newList);
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			Int32 i = 0;
			StringBuilder text = new StringBuilder();

			text.AppendLine("JumpList Container");

			foreach (Oel_JumpList jumpList in container)
			{
				text.Append(jumpList.ToString(i++));
			}

			text.AppendLine("<-");

			return text.ToString();
		}


		/// <summary>
		/// Fills channel gaps in every list, then sorts the lists by port and address; the coupler
		/// ids built afterwards depend on this order.
		/// </summary>
		public void MakeReady()
		{
			foreach (Oel_JumpList jumpList in container)
			{
				jumpList.MakeReady();
			}


			container.Sort(CompareByIndex);

		}

		private static Int32 CompareByIndex(Oel_JumpList x, Oel_JumpList y)
		{
			if ((x.port < y.port) || ((x.port == y.port) && (x.shortAddress < y.shortAddress)))
			{
				return -1;
			}
			else
			{
				if ((x.port > y.port) || ((x.port == y.port) && (x.shortAddress > y.shortAddress)))
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Writes the jump list section. The data size is the sum of GetSize over all lists, and
		/// the element size field is 0 because lists differ in length. For lists of 2 and 4 jumps
		/// the size is 5 + 9 = 14.
		/// </summary>
		public void WriteToMemoryStream(MemoryStream stream)
		{
			if (container.Count == 0)
				return;

			Byte[] byteBuffer = new Byte[4];
			UInt32 dataSize = 0;

			foreach (Oel_JumpList current in container)
			{
				dataSize += current.GetSize();
			}

			//JumpLists
			stream.WriteByte(OelConst.HeaderType_JumpList);
			Binary.SetUInt32(byteBuffer, 0, dataSize);
			stream.Write(byteBuffer, 0, 4);
			Binary.SetUInt16(byteBuffer, 0, (UInt16)container.Count);
			stream.Write(byteBuffer, 0, 2);
			Binary.SetUInt16(byteBuffer, 0, 0);
			stream.Write(byteBuffer, 0, 2);

			foreach (Oel_JumpList current in container)
			{
				current.WriteToMemoryStream(stream);
			}
		}
	}

	/// <summary>
	/// Channel-to-event-list table for one device, identified by port and short address; after
	/// MakeReady, each jump's position equals its channel.
	/// </summary>
	public class Oel_JumpList
	{
		public Byte port;
		public Byte shortAddress;
		public List<Oel_Jump> container = null;

		public Oel_JumpList(Byte port, Byte shortAddress)
		{
			container = new List<Oel_Jump>();
			this.port = port;
			this.shortAddress = shortAddress;
		}

		public Boolean AddJump(Oel_Jump jump)
		{
			container.Add(jump);

			return true;
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			StringBuilder text = new StringBuilder();

			text.AppendLine("  JumpList ");

			foreach (Oel_Jump jump in container)
			{
				text.AppendLine(jump.ToString());
			}

			text.AppendLine("  <-");

			return text.ToString();
		}

		public String ToString(Int32 index)
		{
			StringBuilder text = new StringBuilder();

			text.AppendLine("  JumpList " + index);

			foreach (Oel_Jump jump in container)
			{
				text.AppendLine(jump.ToString());
			}

			text.AppendLine("  <-");

			return text.ToString();
		}

		/// <summary>
		/// Sorts by channel and inserts placeholder jumps with id 0xffff for missing channels. For
		/// channels {0, 2, 3}, position 1 holds 2, which is greater than 1, so a placeholder for
		/// channel 1 is inserted, giving {0, 1, 2, 3}. The loop bound grows with each insert.
		/// </summary>
		public void MakeReady()
		{
			Byte channel = 0;
			Oel_Jump jump;

			container.Sort(CompareByIndex);

			while (channel < container.Count)
			{
				if (container[channel].channel > channel)
				{
					jump = new Oel_Jump(channel, 0xffff);
					container.Insert(channel, jump);
				}

				channel++;
			}

		}

		private static Int32 CompareByIndex(Oel_Jump x, Oel_Jump y)
		{
			if (x.channel < y.channel)
			{
				return -1;
			}
			else
			{
				if (x.channel > y.channel)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// One count byte plus 2 bytes per jump, matching WriteToMemoryStream: 4 jumps give 9.
		/// </summary>
		public UInt32 GetSize()
		{
			return (UInt32)(2 * container.Count + 1);
		}

		public void WriteToMemoryStream(MemoryStream stream)
		{
			if (container.Count == 0)
				return;

			// The jump count is written as a single byte.
			stream.WriteByte((Byte)container.Count);

			foreach (Oel_Jump current in container)
			{
				current.WriteToMemoryStream(stream);
			}
		}
	}

	public class Oel_Jump
	{
		public Byte channel;
		public UInt16 eventListId = 0xffff;

		public Oel_Jump(Byte channel, UInt16 eventListId)
		{
			this.channel = channel;
			this.eventListId = eventListId;
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			// Ids below 0x8000 are event lists, 0xffff is a gap placeholder from MakeReady, and
			// any other value is shown as an error.
			if (eventListId < 0x8000)
			{
				return "    [" + channel + "] -> EventList " + eventListId;
			}
			else
			{
				if (eventListId == 0xffff)
				{
					return "    [" + channel + "] -> EventList -";
				}
				else
				{
					return "    [" + channel + "] -> EventList error";
				}
			}
		}

		/// <summary>
		/// Only the event list id is written; the channel is implied by the jump's position in the
		/// list.
		/// </summary>
		public void WriteToMemoryStream(MemoryStream stream)
		{
			Byte[] temp = new Byte[2];

			Binary.SetUInt16(temp, 0, eventListId);
			stream.Write(temp, 0, 2);
		}
	}

	#endregion

	#region UdpMessageContainer & UdpMessage

	/// <summary>
	/// UDP message table keyed by index; after MakeReady, each message's position equals its index.
	/// </summary>
	public class Oel_UdpMesageContainer
	{
		public List<Oel_UdpMesage> container = null;

		public Oel_UdpMesageContainer()
		{
			container = new List<Oel_UdpMesage>();
		}

		public void Clear()
		{
			container.Clear();
		}

		public Boolean AddUdpMesage(Oel_UdpMesage udp)
		{
			container.Add(udp);

			return true;
		}

		/// <summary>
		/// Gets or creates a message by index, so there is at most one message per index when
		/// filled through this method.
		/// </summary>
		public Oel_UdpMesage GetItem(UInt16 index)
		{
			foreach (Oel_UdpMesage current in container)
			{
				if (current.index == index)
					return current;
			}

			Oel_UdpMesage udp = new Oel_UdpMesage(index);
			AddUdpMesage(udp);

			return udp;
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			StringBuilder text = new StringBuilder();
			UInt16 i = 0;

			text.AppendLine("UDP Messages");

			foreach (Oel_UdpMesage udp in container)
			{
				text.AppendLine("  Index: " + i);
				text.AppendLine(udp.ToString());
				text.AppendLine("  <-");
				i++;
			}

			text.AppendLine("<-");

			return text.ToString();
		}


		/// <summary>
		/// Captures configuration, sorts by index and fills gaps with empty messages. For indices
		/// {1, 3}: at i=0 it finds 1 and inserts 0, i=1 now matches, and at i=2 it finds 3 and
		/// inserts 2, giving {0, 1, 2, 3}.
		/// </summary>
		public void MakeReady(Udp.UdpMessageConfigContainer udpMessageConfigContainer)
		{
			Int32 i = 0;
			Oel_UdpMesage udp;

			CaptureConfig(udpMessageConfigContainer);

			if (container.Count == 0)
				return;

			container.Sort(CompareByIndex);

			// The do-while runs its body at least once, which is why the empty case returns above.
			do
			{
				if (i != container[i].index)
				{
					udp = new Oel_UdpMesage((UInt16)i);
					container.Insert(i, udp);
				}

				i++;
			} while (i < container.Count);
		}

		private static Int32 CompareByIndex(Oel_UdpMesage x, Oel_UdpMesage y)
		{
			if (x.index < y.index)
			{
				return -1;
			}
			else
			{
				if (x.index > y.index)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Writes the UDP section: a data size summed from GetSize, the message count, and a zero
		/// element size because message lengths vary.
		/// </summary>
		public void WriteToMemoryStream(MemoryStream stream)
		{
			if (container.Count == 0)
				return;

			Byte[] byteBuffer = new Byte[4];
			UInt32 dataSize = 0;

			foreach (Oel_UdpMesage current in container)
			{
				dataSize += current.GetSize();
			}

			//UDP-Messages
			stream.WriteByte(OelConst.HeaderType_UdpMessage);
			Binary.SetUInt32(byteBuffer, 0, dataSize);
			stream.Write(byteBuffer, 0, 4);
			Binary.SetUInt16(byteBuffer, 0, (UInt16)container.Count);
			stream.Write(byteBuffer, 0, 2);
			// Zeroes the first two buffer bytes directly to write a 2-byte zero element size.
			byteBuffer[0] = 0;
			byteBuffer[1] = 0;
			stream.Write(byteBuffer, 0, 2);

			foreach (Oel_UdpMesage current in container)
			{
				current.WriteToMemoryStream(stream);
			}
		}

		#region capture

		/// <summary>
		/// Skips entries missing a valid index, port, address or message. When the address text
		/// does not parse, the message for that index is removed, including one filled by an
		/// earlier entry with the same index.
		/// </summary>
		public void CaptureConfig(Udp.UdpMessageConfigContainer udpMessageConfigContainer)
		{
			if (udpMessageConfigContainer == null)
				return;

			Udp.UdpMessageConfig udpMessageConfig;

			for (Int32 i = 0; i < udpMessageConfigContainer.Count; i++)
			{
				udpMessageConfig = (Udp.UdpMessageConfig)udpMessageConfigContainer.GetElement(i);

				if ((udpMessageConfig.index.Valid == false) || (udpMessageConfig.ipPort.Valid == false) || (udpMessageConfig.ipAddress.Valid == false) || (udpMessageConfig.message.Valid == false))
					continue;

				Oel_UdpMesage udpMessage = GetItem(udpMessageConfig.index.Wert);

				if (udpMessage.CaptureConfig(udpMessageConfig) == false)
				{
					container.Remove(udpMessage);
				}
			}
		}
		#endregion
	}

	public class Oel_UdpMesage
	{
		public UInt16 index;
		public UInt16 port;
		/// <summary>
		/// Four bytes filled by Common.StringUtil.StringToIpAddressInvert; ToString prints them
		/// from index 3 down to 0.
		/// </summary>
		public Byte[] ip;
		public String message;

		public Oel_UdpMesage()
		{
			index = 0;
			port = 0;
			ip = null;
			message = null;
		}

		public Oel_UdpMesage(UInt16 index)
		{
			this.index = index;
			port = 0;
			ip = null;
			message = null;
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			if (ip != null)
			{
				return "    " + ip[3].ToString() + "." + ip[2].ToString() + "." + ip[1].ToString() + "." + ip[0].ToString() + ":" + port + " >" + message + "<";
			}
			else
			{
				return "  empty";
			}
		}

		/// <summary>
		/// Record length: 3 covers the 2 size bytes and the terminating zero, then 2 port bytes, 4
		/// address bytes, and one byte per message character. "ON" gives 3 + 2 + 4 + 2 = 11; no
		/// message gives 9.
		/// </summary>
		public UInt32 GetSize()
		{
			if (message == null)
				return 3 + 2 + 4;

			return (UInt32)(3 + 2 + 4 + message.Length);
		}

		public void WriteToMemoryStream(MemoryStream stream)
		{
			Byte[] byteBuffer = new Byte[2];

			// The record starts with its own total length from GetSize, truncated to 16 bits.
			Binary.SetUInt16(byteBuffer, 0, (UInt16)GetSize());
			stream.Write(byteBuffer, 0, 2);

			// A missing address is written as four zero bytes, and the zero array stays in the
			// field.
			if (ip == null)
			{
				ip = new Byte[4];
				ip[0] = 0;
				ip[1] = 0;
				ip[2] = 0;
				ip[3] = 0;
			}

			stream.WriteByte(ip[0]);
			stream.WriteByte(ip[1]);
			stream.WriteByte(ip[2]);
			stream.WriteByte(ip[3]);

			Binary.SetUInt16(byteBuffer, 0, port);
			stream.Write(byteBuffer, 0, 2);

			if (message == null)
			{
				stream.WriteByte(0);
			}
			else
			{
				// Each character is cast to a byte, keeping only its low 8 bits. The extra array
				// slot stays 0 and ends the string, so the byte count matches GetSize.
				Char[] c = message.ToCharArray();
				Byte[] b = new Byte[c.Length + 1];

				for (Int32 i = 0; i < c.Length; i++)
				{
					b[i] = (Byte)c[i];
				}

				stream.Write(b, 0, b.Length);
			}
		}

		/// <summary>
		/// Returns false only when a valid address text fails to parse; by then the port may
		/// already be set. Port and message are copied only when valid.
		/// </summary>
		public Boolean CaptureConfig(Udp.UdpMessageConfig udpMessage)
		{
			if (udpMessage.ipPort.Valid == true)
			{
				port = udpMessage.ipPort.Wert;
			}

			if (udpMessage.ipAddress.Valid == true)
			{
				if( !Common.StringUtil.StringToIpAddressInvert(udpMessage.ipAddress.Text, ref ip) )
					return false;
			}

			if (udpMessage.message.Valid == true)
			{
				message = udpMessage.message.Text;
			}

			return true;
		}
	}

	/// <summary>
	/// Holds one raw byte block and writes it as its own section with count 1 and element size
	/// 0xffff; nothing is written while the data is null or empty.
	/// </summary>
	public class UdpXmlDescription
	{

		/// <summary>
		/// Keeps a reference to the caller's array, so later changes to it show up when writing.
		/// </summary>
		public void SetData(Byte[] parData)
		{
			data = parData;
		}

		public void WriteToMemoryStream(MemoryStream stream)
		{
			if (data == null || data.Length == 0)
				return;

			Byte[] byteBuffer = new Byte[4];

			UInt32 dataSize = (UInt32)data.Length;

			stream.WriteByte(OelConst.HeaderType_UdpXmlDescription);
			Binary.SetUInt32(byteBuffer, 0, dataSize);
			stream.Write(byteBuffer, 0, 4);
			Binary.SetUInt16(byteBuffer, 0, 1);
			stream.Write(byteBuffer, 0, 2);
			Binary.SetUInt16(byteBuffer, 0, 0xffff);
			stream.Write(byteBuffer, 0, 2);

			stream.Write(data, 0, data.Length);
		}

		#region privates

		private Byte[] data = null;

		#endregion
	}

	#endregion

	#region Oel-Variables Compiler

	/// <summary>
	/// Table of compiler variables with address and array length. Name lookups ignore case, and
	/// GetContentString needs the list sorted by MakeReady.
	/// </summary>
	public class OelCompile_VariableContainer
	{
		public List<OelCompile_Variable> container = null;

		public OelCompile_VariableContainer()
		{
			container = new List<OelCompile_Variable>();
		}

		public void Clear()
		{
			container.Clear();
		}

		public Boolean AddVariable(OelCompile_Variable variable)
		{
			container.Add(variable);

			return true;
		}

		public Int32 GetCount()
		{
			return container.Count;
		}
		
		/// <summary>
		/// Returns null for an index at or beyond the count.
		/// </summary>
		public String GetName(Int32 index)
		{
			if (container.Count > index)
				return container[index].name;

			return null;
		}

		/// <summary>
		/// Returns the first case-insensitive name match, or null.
		/// </summary>
		public OelCompile_Variable Get(String parName)
		{
			foreach (OelCompile_Variable current in container)
			{
				if (String.Compare(parName, current.name, true) == 0)
					return current;
			}

			return null;
		}

		/// <summary>
		/// Returns -1 when no variable has the name; GetArraySizeByName does the same.
		/// </summary>
		public Int32 GetAddressByName(String name)
		{
			foreach (OelCompile_Variable current in container)
			{
				if (String.Compare(name, current.name, true) == 0)
					return current.address;
			}

			return -1;
		}

		public Int32 GetArraySizeByName(String name)
		{
			foreach (OelCompile_Variable current in container)
			{
				if (String.Compare(name, current.name, true) == 0)
					return current.arraySize;
			}

			return -1;
		}

		/// <summary>
		/// Formats an address and value as "name = value", using the variable that covers the
		/// address. It walks the address-sorted list to the last variable at or below the address,
		/// then checks whether the address lies inside that variable's array. With "buf" at 10 of
		/// size 4, address 12 and value 5 give "buf[2] = 5 (0x05)", while address 14 gives "14 = 5
		/// (0x05)".
		/// </summary>
		public String GetContentString(UInt16 address, Int16 wert)
		{
			Boolean found = false;
			OelCompile_Variable foundVar = null;

			foreach (OelCompile_Variable current in container)
			{
				if( current.address == address )
				{
					foundVar = current;
					found = true;
					break;
				}else if( current.address > address )
				{
					// Stops at the first higher address, which relies on MakeReady having sorted
					// the list by address.
					break;
				}

				foundVar = current;
			}
			
			if( foundVar != null )
			{
				if( (foundVar.address + foundVar.arraySize) > address )
				{				
					found = true;
				}
			}

			StringBuilder text = new StringBuilder();

			if( found )
				{
				text.Append(foundVar.name);

				if (foundVar.arraySize > 1)
				{
					text.Append("[");
					text.Append( (address - foundVar.address).ToString());					
					text.Append("]"); 
				}

				text.Append(" = ");
				text.Append(wert.ToString());
				text.Append(" (0x");
				// Hex output has at least two digits; a negative Int16 prints all four, so -1
				// shows as FFFF.
				text.Append((wert).ToString("X2"));
				text.Append(")");
			}
			else
			{
				text.Append(address.ToString());
				text.Append(" = ");
				text.Append(wert.ToString());
				text.Append(" (0x");
				text.Append((wert).ToString("X2"));
				text.Append(")");
			}

			return text.ToString();
		}

		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			StringBuilder text = new StringBuilder();

			text.AppendLine("Variable Debug");

			foreach (OelCompile_Variable variable in container)
			{
				text.Append(variable.ToString());
			}

			text.AppendLine("<-");

			return text.ToString();
		}

		/// <summary>
		/// Sorts by address, which GetContentString needs; an empty container is left alone.
		/// </summary>
		public void MakeReady()
		{
			if (container.Count == 0)
				return;

			container.Sort(CompareByIndex);
		}

		private static Int32 CompareByIndex(OelCompile_Variable x, OelCompile_Variable y)
		{
			if (x.address < y.address)
			{
				return -1;
			}
			else
			{
				if (x.address > y.address)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}
	}

	public class OelCompile_Variable
	{
		public String name;
		public UInt16 address = 0;
		/// <summary>
		/// Number of consecutive addresses the variable covers; 1 is a scalar, and ToString shows a
		/// bracketed size only above 1.
		/// </summary>
		public Byte arraySize = 1;


		public OelCompile_Variable()
		{
		}

		public OelCompile_Variable(String name, UInt16 address, Byte arraySize)
		{
			this.name = name;
			this.address = address;
			this.arraySize = arraySize;

		}
		public OelCompile_Variable(String name, UInt16 address)
		{
			this.name = name;
			this.address = address;
			this.arraySize = 1;

		}
		/// <summary>
		/// for debugging
		/// </summary>
		/// <returns>string</returns>
		public override String ToString()
		{
			StringBuilder text = new StringBuilder();

			text.Append("  " + this.name);

			if (arraySize > 1)
				text.Append("[" + arraySize + "]");

			text.Append(" : ");
			text.AppendLine(address.ToString());

			return text.ToString();
		}
	}
	#endregion

}
