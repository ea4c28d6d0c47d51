using Common;
using DaliCommunication;
using DaliControlGear;
using Xunit;

namespace DaliProfessional.Tests
{
	public class DeviceModelTests
	{
		static ControlGear Gear(byte port, byte shortAddress)
		{
			ControlGear gear = new ControlGear(null);
			gear.port.ValidWert = port;
			gear.shortAddress.ValidWert = shortAddress;
			return gear;
		}

		[Fact]
		public void ControlGearListsItsDataItems()
		{
			ControlGear gear = Gear(1, 5);

			// the default columns of a list control: the gear's own four, no children
			DataItemDiscriptorList columns = new DataItemDiscriptorList();
			gear.FillDataItemDiscriptorList(columns, true, 1, 1);
			Assert.Equal(new[] { "toString", "port", "shortAddress", "level" }, columns.list.ConvertAll(d => d.Name).ToArray());
			Assert.Equal("5", gear.GetDataItemString(columns[2].Name));

			// all items, one level down: the memory bank and the device type parts add theirs
			DataItemDiscriptorList all = new DataItemDiscriptorList();
			gear.FillDataItemDiscriptorList(all, false, 2, 2);
			Assert.NotNull(all.GetDataItemByName("group_15"));
			Assert.NotNull(all.GetDataItemByName("gtin"));
			Assert.NotNull(all.GetDataItemByName("p207_GearType"));
			Assert.Null(all.GetDataItemByName("nothing"));
		}

		[Fact]
		public void MemoryBankDescriptionReadsBank0()
		{
			ControlGear gear = Gear(0, 3);
			byte[] bank0 = { 0x0E, 0, 0, 3, 165, 66, 155, 60, 221, 2, 7, 1, 2, 3, 4 };
			for (byte i = 0; i < bank0.Length; i++)
			{
				gear.memoryBank.SetMemoryValue(i, TypeReply.Value, bank0[i]);
			}

			Assert.Equal("4008321957085", gear.memoryBank.GetDataItemText(new DataItemDiscriptor("gtin")));
			Assert.Equal("2.7", gear.memoryBank.GetDataItemText(new DataItemDiscriptor("firmwareVersion")));
			Assert.Equal("16909060", gear.memoryBank.GetDataItemText(new DataItemDiscriptor("serialNumber")));
			Assert.Equal("1-2-3-4", gear.memoryBank.GetDataItemText(new DataItemDiscriptor("serialNumberSyrovio")));
			Assert.Equal(7, gear.memoryBank.GetDataArray("versionMinor")[0].Wert);

			// a byte lost on the bus leaves the item unread
			gear.memoryBank.SetMemoryValue(13, TypeReply.Timeout, 0);
			Assert.Equal(TypeStringObjcetState.Invalid, gear.memoryBank.GetDataItemStringObject("serialNumber").status);
			Assert.Equal("", gear.memoryBank.GetDataItemText(new DataItemDiscriptor("serialNumber")));
		}

		[Fact]
		public void GroupContainerFollowsTheGearsGroupBits()
		{
			ControlGearGroupContainer groups = new ControlGearGroupContainer(2);
			ControlGear gear = Gear(1, 5);
			gear.groups[3].ValidWert = true;
			groups.ControlGearUpdateInGroup(gear);
			Assert.Equal(1, ((ControlGearGroup)groups.GetElement(16 + 3)).Count);
			Assert.Equal(0, ((ControlGearGroup)groups.GetElement(3)).Count);
			Assert.Same(groups, ((ControlGearGroup)groups.GetElement(16 + 3)).ControlGearGroupContainer);

			gear.groups[3].ValidWert = false;
			groups.ControlGearUpdateInGroup(gear);
			Assert.Equal(0, ((ControlGearGroup)groups.GetElement(16 + 3)).Count);
		}

		[Fact]
		public void ProgressWithoutStepsIsFreeAfterFinished()
		{
			// a job that ends with no steps counted must not leave the progress busy, or every
			// later search or scan on it is refused
			Progress progress = new Progress();
			progress.Finished();
			Assert.True(progress.IsFree());
		}

		[Fact]
		public void MonitoredDimmingCurveQueryKeepsTheCurveTheSelectCommandSets()
		{
			ControlGear gear = Gear(0, 4);
			ControlGear207 led = (ControlGear207)gear.GetElementByXmlName("ControlGear207");
			gear.dtr.ValidWert = 1;

			// LED: Query Dimming Curve seen on the bus changes nothing
			DaliItem query = new DaliItem();
			query.group = TypDaliItemGroup.Command;
			query.cmdNr = TypeCmdNr.Cmd_238;
			led.GetDaliItem(query);
			Assert.False(led.p207_DimmingCurve.Valid);
			// nor does LED: Query Failure Status
			query.cmdNr = TypeCmdNr.Cmd_241;
			led.GetDaliItem(query);
			Assert.False(led.p207_FailureStatus.Valid);
			// nor does Dimmer: Query Reference Running
			ControlGear205 dimmer = (ControlGear205)gear.GetElementByXmlName("ControlGear205");
			query.cmdNr = TypeCmdNr.Cmd_249;
			dimmer.GetDaliItem(query);
			Assert.False(dimmer.p205_ReferenceRunning.Valid);

			// LED: Select Dimming Curve takes the curve from the DTR
			DaliItem select = new DaliItem();
			select.group = TypDaliItemGroup.Command;
			select.cmdNr = TypeCmdNr.Cmd_227;
			led.GetDaliItem(select);
			Assert.True(led.p207_DimmingCurve.Valid);
			Assert.Equal(1, led.p207_DimmingCurve.Wert);
		}
	}
}
