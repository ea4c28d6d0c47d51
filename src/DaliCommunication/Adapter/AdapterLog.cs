/*
 * Log-entry elements for adapter traffic, one Element subclass per message kind, each holding its
 * payload plus a CommunicationDirection. Each class keeps a static descriptor list with "item" and
 * "direction", built once by InitClass. FillDataItemDiscriptorList appends that list when deep
 * lies in 1..deepMax and then always calls the base, while GetDataItemStringObject turns the two
 * names into text and passes other names to the base. ToString writes "<-- [" for Send or "--> ["
 * for Receive, then the payload and "]"; Nothing gives just "???". The Disk and Configuration
 * entries can also be built from a raw byte package.
 */
namespace DaliCommunication.Adapter
{
	using System;
	using System.Windows;
	using System.Text;

	using Common;
	using DaliCommunication;

	/*
	 * adapter here is just a wrapper and does not implement any byte handling
	 */
    public class AdapterLog_DaliEvent : Element
	{
		/// <summary>
		/// The null check makes repeated calls harmless, so the two descriptors are added once and
		/// shared by every instance.
		/// </summary>
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("item"));
				dataItemList.list.Add(new DataItemDiscriptor("direction"));
			}  
		}

		/// <summary>
		/// May stay null. GetDataItemStringObject handles that, but ToString calls item.ToString()
		/// for Send and Receive, so item must be set for those directions.
		/// </summary>
		public DaliEvent item = null;

		public CommunicationDirection direction = CommunicationDirection.Nothing;

		/// <summary>
		/// Leaves item null and direction Nothing, so ToString yields "???" without touching item.
		/// </summary>
		public AdapterLog_DaliEvent()
		{
			name = "DaliEvent";
			xmlName = "AdapterLog_DaliEvent";
		}

		public AdapterLog_DaliEvent(DaliEvent item, CommunicationDirection direction)
		{
			name = "DaliEvent";
			xmlName = "AdapterLog_DaliEvent";

			this.item = item;
			this.direction = direction;
		}

		/// <summary>
		/// Example: deep 1 with deepMax 3 adds this class's descriptors, while deep 0 or deep 4
		/// skips them. The base runs in every case.
		/// </summary>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax && deep > 0)
			{
				// Only this class builds its list on demand here; the other log classes pass their
				// list as it stands.
				if (dataItemList == null)
				{
					AdapterLog_DaliEvent.InitClass();
				}

				list.AddList(dataItemList);
			}

			base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
		}

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			// For "item" with no payload this returns null instead of a StringObject. Names other
			// than the two handled fall through to the base.
			switch (discriptor.Name)
			{
				case "item":
					if (item != null)
					{
						return new StringObject(item.ToString());
					}
					else
					{
						return null;
					}
				case "direction":
					return new StringObject(direction.ToString());
			}

            return base.GetDataItemStringObject(discriptor);
		}

        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			// Nothing returns before the payload is read. A direction outside the three cases adds
			// no prefix but still appends the payload and "]".
			switch (direction)
			{
				case CommunicationDirection.Nothing:
					builder.Append("???");
					return builder.ToString();
				case CommunicationDirection.Send:
					builder.Append("<--");
					builder.Append(" [");
					break;
				case CommunicationDirection.Receive:
					builder.Append("-->");
					builder.Append(" [");
					break;
			}

			builder.Append(item.ToString());

			builder.Append("]");

			return builder.ToString();
		}

		/// <summary>
		/// Shared by all instances and null until InitClass runs.
		/// </summary>
		private static DataItemDiscriptorList dataItemList = null;
	}

    public class AdapterLog_TextMesssage : Element
	{
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("item"));
				dataItemList.list.Add(new DataItemDiscriptor("direction"));
			}  
		}

		/// <summary>
		/// StringBuilder.Append with a null string appends nothing, so a null item makes ToString
		/// give "&lt;-- []" for Send, while GetDataItemStringObject returns null.
		/// </summary>
		public string item = null;

		public CommunicationDirection direction = CommunicationDirection.Nothing;

		public AdapterLog_TextMesssage()
		{
			name = "TextMesssage";
			xmlName = "AdapterLog_TextMesssage";
		}

		public AdapterLog_TextMesssage(string item, CommunicationDirection direction)
		{
			name = "TextMesssage";
			xmlName = "AdapterLog_TextMesssage";

			this.item = item;
			this.direction = direction;
		}

		/// <summary>
		/// Unlike AdapterLog_DaliEvent, this does not call InitClass. InitClass must already have
		/// run, or null is passed to AddList.
		/// </summary>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax && deep > 0)
			{
				list.AddList(dataItemList);
			}

			base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
		}

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "item":
					if (item != null)
					{
						// The string is passed on unchanged, without direction markers.
						return new StringObject(item);
					}
					else
					{
						return null;
					}
				case "direction":
					return new StringObject(direction.ToString());
			}

            return base.GetDataItemStringObject(discriptor);
		}

        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			switch (direction)
			{
				case CommunicationDirection.Nothing:
					builder.Append("???");
					return builder.ToString();
				case CommunicationDirection.Send:
					builder.Append("<--");
					builder.Append(" [");
					break;
				case CommunicationDirection.Receive:
					builder.Append("-->");
					builder.Append(" [");
					break;
			}

			builder.Append(item);

			builder.Append("]");

			return builder.ToString();
		}

		private static DataItemDiscriptorList dataItemList = null;
	}

    public class AdapterLog_DaliSequenceStep : Element
	{
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("item"));
				dataItemList.list.Add(new DataItemDiscriptor("direction"));
			}  
		}

		public DaliSequenceStep item = null;

		public CommunicationDirection direction = CommunicationDirection.Nothing;

		/// <summary>
		/// The only constructor, so every instance gets its payload here. ToString calls
		/// item.ToString() for Send and Receive, so a null item is only usable with direction
		/// Nothing.
		/// </summary>
		public AdapterLog_DaliSequenceStep(DaliSequenceStep item, CommunicationDirection direction)
		{
			name = "SequenceStep";
			xmlName = "AdapterLog_DaliSequenceStep";

			this.item = item;
			this.direction = direction;
		}

		/// <summary>
		/// As in AdapterLog_TextMesssage, InitClass must have run before this is called.
		/// </summary>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax && deep > 0)
			{
				list.AddList(dataItemList);
			}

			base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
		}

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "item":
					if (item != null)
					{
						return new StringObject(item.ToString());
					}
					else
					{
						return null;
					}
				case "direction":
					return new StringObject(direction.ToString());
			}

            return base.GetDataItemStringObject(discriptor);
		}

        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			switch (direction)
			{
				case CommunicationDirection.Nothing:
					builder.Append("???");
					return builder.ToString();
				case CommunicationDirection.Send:
					builder.Append("<--");
					builder.Append(" [");
					break;
				case CommunicationDirection.Receive:
					builder.Append("-->");
					builder.Append(" [");
					break;
			}

			builder.Append(item.ToString());

			builder.Append("]");

			return builder.ToString();
		}

		private static DataItemDiscriptorList dataItemList = null;
	}

    public class AdapterLog_Disk : Element
	{
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("item"));
				dataItemList.list.Add(new DataItemDiscriptor("direction"));
			}  
		}

		/// <summary>
		/// Has no initializer, so it holds the enum's zero value until a constructor sets it.
		/// </summary>
		public TypeDiskCommand command;

		/// <summary>
		/// ToString prints this as the byte count for Size commands and as an address for Data and
		/// Query.
		/// </summary>
		public uint address = 0;
		public ushort size = 0;

		public CommunicationDirection direction = CommunicationDirection.Nothing;

		public AdapterLog_Disk(TypeDiskCommand command, uint address, ushort size, CommunicationDirection direction)
		{
			name = "Disk";
			xmlName = "AdapterLog_Disk";

			this.command = command;
			this.address = address;
			this.size = size;
			this.direction = direction;
		}

		/// <summary>
		/// Package layout: byte 0 is the command, the address starts at offset 1 and the size at
		/// offset 5. Casting a byte to the enum cannot throw, so the try only guards a null or
		/// empty package, which leaves command at Error.
		/// </summary>
		public AdapterLog_Disk(byte[] package, CommunicationDirection direction)
		{
			name = "Disk";
			xmlName = "AdapterLog_Disk";

			command = TypeDiskCommand.Error;

			try
			{
				command = (TypeDiskCommand) package[0];
			}
			catch
			{
			}

			address = Binary.GetUInt32(package, 1);

			size = Binary.GetUInt16(package, 5);

			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax && deep > 0)
			{
				list.AddList(dataItemList);
			}

			base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
		}

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "item":
					// "item" returns the full ToString text, including the direction arrow.
					return new StringObject(ToString());
				case "direction":
					return new StringObject(direction.ToString());
			}

            return base.GetDataItemStringObject(discriptor);
		}

        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			switch (direction)
			{
				case CommunicationDirection.Nothing:
					builder.Append("???");
					return builder.ToString();
				case CommunicationDirection.Send:
					builder.Append("<--");
					builder.Append(" [");
					break;
				case CommunicationDirection.Receive:
					builder.Append("-->");
					builder.Append(" [");
					break;
			}

			// Data and Query fall through to the address and size text below; every other command
			// returns from inside the switch. Example: Size with address 4096 and direction
			// Receive gives "--> [Size: 4096 byte]".
			switch (command)
			{
				case TypeDiskCommand.Data:
					builder.Append("Data");
                    builder.Append(" - ");
					break;
				case TypeDiskCommand.Query:
                    builder.Append("Read");
					builder.Append(" - ");
					break;
				case TypeDiskCommand.Size:
                    builder.Append("Size");
					builder.Append(": ");
					builder.Append(address);
                    builder.Append(" ");
                    builder.Append("byte");
					builder.Append("]");
					return builder.ToString();
				case TypeDiskCommand.QuerySize:
					builder.Append("Query Size" + "]");
					return builder.ToString();
				default:
                    builder.Append("Error");
					return builder.ToString();
			}

			// Example: Send, Query, address 256, size 32 gives "<-- [Read - Address: 256, Size:
			// 32]".
			builder.Append("Address");
            builder.Append(": ");
			builder.Append(address);
            builder.Append(", ");
            builder.Append("Size");
            builder.Append(": ");
			builder.Append(size);
			builder.Append("]");

			return builder.ToString();
		}

		private static DataItemDiscriptorList dataItemList = null;
	}

    public class AdapterLog_Updater : Element
	{
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("item"));
				dataItemList.list.Add(new DataItemDiscriptor("direction"));
			}  
		}

		/// <summary>
		/// A raw byte that GetItemText compares against Update enum values cast to byte.
		/// </summary>
		public byte item = 0;

		public CommunicationDirection direction = CommunicationDirection.Nothing;

		/// <summary>
		/// Leaves item 0 and direction Nothing, so ToString yields "???".
		/// </summary>
		public AdapterLog_Updater()
		{
			name = "Updater";
			xmlName = "AdapterLog_Updater";
		}

		public AdapterLog_Updater(byte item, CommunicationDirection direction)
		{
			name = "Updater";
			xmlName = "AdapterLog_Updater";

			this.item = item;
			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax && deep > 0)
			{
				list.AddList(dataItemList);
			}

			base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
		}

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "item":
					// Shows the decoded name rather than the number, unlike AdapterLog_Tester and
					// AdapterLog_Ping.
					return new StringObject(GetItemText());
				case "direction":
					return new StringObject(direction.ToString());
			}

            return base.GetDataItemStringObject(discriptor);
		}

        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			switch (direction)
			{
				case CommunicationDirection.Nothing:
					builder.Append("???");
					return builder.ToString();
				case CommunicationDirection.Send:
					builder.Append("<--");
					builder.Append(" [");
					break;
				case CommunicationDirection.Receive:
					builder.Append("-->");
					builder.Append(" [");
					break;
			}

			builder.Append(GetItemText());

			builder.Append("]");

			return builder.ToString();
		}

		/// <summary>
		/// A byte that matches none of the seven Update values gives "???", the same text ToString
		/// uses for direction Nothing.
		/// </summary>
		private string GetItemText()
		{
			switch (item)
			{
				case(byte)Update.Information:
                    return "Info";
				case(byte)Update.Data:
                    return "Data";
				case(byte)Update.Checksum:
                    return "Checksum";
				case(byte)Update.Error:
                    return "Error";
				case(byte)Update.QueryInformation:
                    return "QueryInfo";
				case(byte)Update.QueryData:
                    return "QueryData";
				case(byte)Update.Update:
                    return "Update";
			}

			return "???";
		}

		private static DataItemDiscriptorList dataItemList = null;
	}

    public class AdapterLog_Tester : Element
	{
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("item"));
				dataItemList.list.Add(new DataItemDiscriptor("direction"));
			}  
		}

		/// <summary>
		/// Shown as a plain number: item 5 with direction Receive gives "--&gt; [5]".
		/// </summary>
		public byte item = 0;

		public CommunicationDirection direction = CommunicationDirection.Nothing;

		public AdapterLog_Tester(byte item, CommunicationDirection direction)
		{
			name = "Tester";
			xmlName = "AdapterLog_Tester";

			this.item = item;
			this.direction = direction;
		}

		/// <summary>
		/// Needs InitClass to have run beforehand, as it does not build the list itself.
		/// </summary>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax && deep > 0)
			{
				list.AddList(dataItemList);
			}

			base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
		}

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "item":
					return new StringObject(item.ToString());
				case "direction":
					return new StringObject(direction.ToString());
			}

            return base.GetDataItemStringObject(discriptor);
		}

        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			switch (direction)
			{
				case CommunicationDirection.Nothing:
					builder.Append("???");
					return builder.ToString();
				case CommunicationDirection.Send:
					builder.Append("<--");
					builder.Append(" [");
					break;
				case CommunicationDirection.Receive:
					builder.Append("-->");
					builder.Append(" [");
					break;
			}

			builder.Append(item);

			builder.Append("]");

			return builder.ToString();
		}

		private static DataItemDiscriptorList dataItemList = null;
	}

    public class AdapterLog_Configuration : Element
	{
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("item"));
				dataItemList.list.Add(new DataItemDiscriptor("direction"));
			}  
		}

		/// <summary>
		/// Has no initializer, so it holds the enum's zero value until a constructor sets it.
		/// </summary>
		public TypeConfigurationCommand command;

		public uint address = 0;
		public ushort size = 0;

		public CommunicationDirection direction = CommunicationDirection.Nothing;

		public AdapterLog_Configuration(TypeConfigurationCommand command, uint address, ushort size, CommunicationDirection direction)
		{
			name = "Configuration";
			xmlName = "AdapterLog_Configuration";

			this.command = command;
			this.address = address;
			this.size = size;
			this.direction = direction;
		}

		/// <summary>
		/// Same package layout and Error fallback as the AdapterLog_Disk package constructor.
		/// </summary>
		public AdapterLog_Configuration(byte[] package, CommunicationDirection direction)
		{
			name = "Configuration";
			xmlName = "AdapterLog_Configuration";

			command = TypeConfigurationCommand.Error;

			try
			{
				command = (TypeConfigurationCommand) package[0];
			}
			catch
			{
			}

			address = Binary.GetUInt32(package, 1);

			size = Binary.GetUInt16(package, 5);

			this.direction = direction;
		}

		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax && deep > 0)
			{
				list.AddList(dataItemList);
			}

			base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
		}

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "item":
					// "item" returns the full ToString text, including the direction arrow.
					return new StringObject(ToString());
				case "direction":
					return new StringObject(direction.ToString());
			}

            return base.GetDataItemStringObject(discriptor);
		}

        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			switch (direction)
			{
				case CommunicationDirection.Nothing:
					builder.Append("???");
					return builder.ToString();
				case CommunicationDirection.Send:
					builder.Append("<--");
					builder.Append(" [");
					break;
				case CommunicationDirection.Receive:
					builder.Append("-->");
					builder.Append(" [");
					break;
			}

			// Only Data and Query reach the address and size text; Size, QuerySize, Stop,
			// ReadAndStart and PersistentVariable return their own texts.
			switch (command)
			{
				case TypeConfigurationCommand.Data:
					builder.Append("Data");
					builder.Append(" - ");
					break;
				case TypeConfigurationCommand.Query:
                    builder.Append("Read");
					builder.Append(" - ");
					break;
				case TypeConfigurationCommand.Size:
                    builder.Append("Size");
					builder.Append(": ");
					builder.Append(address);
					builder.Append(" ");
                    builder.Append("byte");
					builder.Append("]");
					return builder.ToString();
				case TypeConfigurationCommand.QuerySize:
					builder.Append("Query Size" + "]");
					return builder.ToString();
				case TypeConfigurationCommand.Stop:
					builder.Append("Stop" + "]");
					return builder.ToString();
				case TypeConfigurationCommand.ReadAndStart:
					builder.Append("Read & Start" + "]");
					return builder.ToString();
				case TypeConfigurationCommand.PersistentVariable:
					builder.Append("Variable");
					builder.Append(": ");
					// The 32-bit address packs two values: the low 16 bits are the variable number
					// and the high 16 bits are read as a signed value. Example: 0xFFFE0003 gives
					// Variable: 3 and Value: -2, since 0xFFFE as Int16 is -2.
					builder.Append((UInt16)(address & 0x0000FFFF));
					builder.Append(", ");
					builder.Append("Value");
					builder.Append(": ");
					builder.Append((Int16)((address & 0xFFFF0000) >> 16));
					return builder.ToString();
				default:
                    builder.Append("Error" + "]");
					return builder.ToString();
			}

			// Example: Receive, Data, address 16, size 8 gives "--> [Data - Address: 16, Size:
			// 8]".
			builder.Append("Address");
            builder.Append(": ");
			builder.Append(address);
            builder.Append(", ");
            builder.Append("Size");
            builder.Append(": ");
			builder.Append(size);
			builder.Append("]");

			return builder.ToString();
		}

		private static DataItemDiscriptorList dataItemList = null;
	}

    public class AdapterLog_Ping : Element
	{
		public static void InitClass()
		{
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("item"));
				dataItemList.list.Add(new DataItemDiscriptor("direction"));
			}  
		}

		/// <summary>
		/// Shown as a plain number both by ToString and by the "item" descriptor.
		/// </summary>
		public byte item = 0;

		public CommunicationDirection direction = CommunicationDirection.Nothing;

		public AdapterLog_Ping(byte item, CommunicationDirection direction)
		{
			name = "Ping";
			xmlName = "AdapterLog_Ping";

			this.item = item;
			this.direction = direction;
		}

		/// <summary>
		/// Relies on InitClass having been called earlier, like the other classes without a lazy
		/// check.
		/// </summary>
		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			if (deep <= deepMax && deep > 0)
			{
				list.AddList(dataItemList);
			}

			base.FillDataItemDiscriptorList (list, onlyDefault, deep, deepMax);
		}

        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
		{
			switch (discriptor.Name)
			{
				case "item":
					return new StringObject(item.ToString());
				case "direction":
					return new StringObject(direction.ToString());
			}

            return base.GetDataItemStringObject(discriptor);
		}

        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			switch (direction)
			{
				case CommunicationDirection.Nothing:
					builder.Append("???");
					return builder.ToString();
				case CommunicationDirection.Send:
					builder.Append("<--");
					builder.Append(" [");
					break;
				case CommunicationDirection.Receive:
					builder.Append("-->");
					builder.Append(" [");
					break;
			}

			// Appends the byte's decimal value: item 7 with direction Send gives "<-- [7]".
			builder.Append(item);

			builder.Append("]");

			return builder.ToString();
		}

		private static DataItemDiscriptorList dataItemList = null;
	}
}
