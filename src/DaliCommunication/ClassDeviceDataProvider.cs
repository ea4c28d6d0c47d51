/*
 * Builds an in-memory catalogue of device properties and answers lookups against it. Each entry is
 * keyed by a GTIN string and, optionally, by a channel index, a sub-GTIN and a number. The
 * constructor fills the catalogue through InitClass, whose helpers add one DeviceDataProviderItem
 * per property value. The GetInfoAsString overloads scan the container for the first entry whose
 * key matches exactly, and the GetInfoAsByte overloads parse that text. UpdateGtin compares
 * against the gateway GTIN that InitClass registers to decide whether an input device gets a
 * memory bank 2.
 */
using Common;
using DaliInputDevice;


namespace DaliCommunication
{
	public class DeviceDataProvider : Element
	{
		#region InitClass
		public void InitClass()
		{
			// Only an empty container is filled, so a second call does not add every entry again
			// and leave duplicate keys where lookups return just the first match.
			if( container == null || container.Count == 0 )
			{
				AddButtonCoupler( "4008321496461" );
				AddSensorCoupler( "4008321379269" );
				AddButtonCoupler( "4001869417332" );
				AddSensorCoupler( "4001869428154" );
				AddGateway( "4008321957085" );
			}
		}

		/// <summary>
		/// These device-level entries carry no channel index, sub-GTIN or number, so they are read
		/// back with the two-argument GetInfoAsString.
		/// </summary>
		private void AddCouplerBase( string xGtin, string titelBase, string shortName, string deviceSize )
		{
			Add( new DeviceDataProviderItem( xGtin, "type", TypeDeviceTitelClass.InputCoupler.ToString() ) );
			Add( new DeviceDataProviderItem( xGtin, "titelBase", titelBase ) );
			Add( new DeviceDataProviderItem( xGtin, "shortName", shortName ) );
			Add( new DeviceDataProviderItem( xGtin, "category", shortName ) );
			Add( new DeviceDataProviderItem( xGtin, "deviceSize", deviceSize ) );
			Add( new DeviceDataProviderItem( xGtin, "existSubGtin", "0" ) );
		}

		private void AddButtonCoupler( string xGtin )
		{
			// The colour count drives both loops and must stay equal to the deviceSize "4" passed
			// below; channel i gets colour i, so channel 2 is titled "Orange".
			string[] colors = new string[] { "Violet", "Pink", "Orange", "White" };

			AddCouplerBase( xGtin, "Button", "Tasterkoppler", "4" );
			for( int i = 0; i < colors.Length; i++ )
			{
				Add( new DeviceDataProviderItem( xGtin, (byte)i, "channelSize", "1" ) );
			}
			for( int i = 0; i < colors.Length; i++ )
			{
				Add( new DeviceDataProviderItem( xGtin, (byte)i, 1, "plugAndPlayType", "1" ) );
				Add( new DeviceDataProviderItem( xGtin, (byte)i, 1, "titelBase", colors[i] ) );
			}
		}

		private void AddSensorCoupler( string xGtin )
		{
			// Two channels of channelSize "1", matching deviceSize "2", each with a single entry
			// at number 1.
			AddCouplerBase( xGtin, "Sensor", "Sensorkoppler", "2" );
			Add( new DeviceDataProviderItem( xGtin, 0, "channelSize", "1" ) );
			Add( new DeviceDataProviderItem( xGtin, 1, "channelSize", "1" ) );
			Add( new DeviceDataProviderItem( xGtin, 0, 1, "plugAndPlayType", "2" ) );
			Add( new DeviceDataProviderItem( xGtin, 0, 1, "titelBase", "Pir" ) );
			Add( new DeviceDataProviderItem( xGtin, 1, 1, "plugAndPlayType", "3" ) );
			Add( new DeviceDataProviderItem( xGtin, 1, 1, "titelBase", "LightLevel" ) );
		}

		private void AddGateway( string xGtin )
		{
			// This is written out rather than using AddCouplerBase because category differs from
			// shortName and existSubGtin is "1", marking that this device also has entries keyed
			// by a sub-GTIN (the panels added below).
			Add( new DeviceDataProviderItem( xGtin, "type", TypeDeviceTitelClass.InputCoupler.ToString() ) );
			Add( new DeviceDataProviderItem( xGtin, "titelBase", "Ecue" ) );
			Add( new DeviceDataProviderItem( xGtin, "shortName", "Ecue" ) );
			Add( new DeviceDataProviderItem( xGtin, "category", "Gateway" ) );
			Add( new DeviceDataProviderItem( xGtin, "deviceSize", "8" ) );
			Add( new DeviceDataProviderItem( xGtin, "existSubGtin", "1" ) );
			for( int i = 0; i < 8; i++ )
			{
				Add( new DeviceDataProviderItem( xGtin, (byte)i, "channelSize", "32" ) );
			}
			// Panel entries are keyed by sub-GTIN with no channel index, so only the overloads
			// taking subGtin find them.
			AddPanel( xGtin, "4008321957054", "6T", "8" );
			AddPanel( xGtin, "4008321957108", "6TX", "8" );
			AddPanel( xGtin, "4008321957092", "TouchPanel", "16" );
		}

		/// <summary>
		/// Gives a panel eight numbered entries: numbers 2 to 7 are titled one less than their
		/// number, so number 4 gets "3", between the "IO" entry at 1 and the "Buzzer" entry at 8.
		/// </summary>
		private void AddPanel( string xGtin, string subGtin, string titelBase, string channelSize )
		{
			Add( new DeviceDataProviderItem( xGtin, subGtin, "titelBase", titelBase ) );
			Add( new DeviceDataProviderItem( xGtin, subGtin, "channelSize", channelSize ) );

			Add( new DeviceDataProviderItem( xGtin, subGtin, 1, "plugAndPlayType", "1" ) );
			Add( new DeviceDataProviderItem( xGtin, subGtin, 1, "titelBase", "IO" ) );
			for( int number = 2; number <= 7; number++ )
			{
				Add( new DeviceDataProviderItem( xGtin, subGtin, (byte)number, "plugAndPlayType", "1" ) );
				Add( new DeviceDataProviderItem( xGtin, subGtin, (byte)number, "titelBase", ( number - 1 ).ToString() ) );
			}
			Add( new DeviceDataProviderItem( xGtin, subGtin, 8, "plugAndPlayType", "6" ) );
			Add( new DeviceDataProviderItem( xGtin, subGtin, 8, "titelBase", "Buzzer" ) );
		}
		#endregion

		#region constructor
		public DeviceDataProvider()
		{
			xmlName = "DeviceDataProviderItem";
			name = "DeviceDataProviderItem";
			InitClass();
		}
		#endregion

		public override void FillDataItemDiscriptorList( DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax )
		{
			// Descriptors are added only below the top level and within the limit: deep 2 with
			// deepMax 1 passes (2 - 1 <= 1), while deep 1, or deep 3 with deepMax 1, adds nothing.
			if( deep > 1 && deep - 1 <= deepMax )
			{
				DeviceDataProviderItem.InitClass();
				list.AddList( DeviceDataProviderItem.dataItemList );
			}
		}

		#region GetInfoAsString
		/// <summary>
		/// This lookup matches only entries whose deviceIndex and number are 255 and whose subGtin
		/// is null, so an entry keyed by channel, panel or number is never returned here. GTINs
		/// compare case-insensitively and propertyId exactly; the first match wins and null means
		/// none.
		/// </summary>
		public string GetInfoAsString( string propertyId, string xGtin )
		{
			foreach( DeviceDataProviderItem item in container )
			{
				if( item.propertyId == propertyId
					&& string.Compare( item.xGtin, xGtin, true ) == 0
					&& item.deviceIndex == 255 && item.subGtin == null && item.number == 255 )
				{
					return item.propertyValue;
				}
			}
			return null;
		}

		/// <summary>
		/// A null subGtin matches entries without a sub-GTIN, since string.Compare treats two nulls
		/// as equal.
		/// </summary>
		public string GetInfoAsString( string propertyId, string xGtin, string subGtin )
		{
			foreach( DeviceDataProviderItem item in container )
			{
				if( item.propertyId == propertyId
					&& string.Compare( item.xGtin, xGtin, true ) == 0
					&& string.Compare( item.subGtin, subGtin, true ) == 0
					&& item.deviceIndex == 255 && item.number == 255 )
				{
					return item.propertyValue;
				}
			}
			return null;
		}

		/// <summary>
		/// For example, ("channelSize", the gateway GTIN, 3) returns "32".
		/// </summary>
		public string GetInfoAsString( string propertyId, string xGtin, byte deviceIndex )
		{
			foreach( DeviceDataProviderItem item in container )
			{
				if( item.propertyId == propertyId
					&& string.Compare( item.xGtin, xGtin, true ) == 0
					&& item.deviceIndex == deviceIndex && item.subGtin == null && item.number == 255 )
				{
					return item.propertyValue;
				}
			}
			return null;
		}

		/// <summary>
		/// For example, ("titelBase", a button coupler GTIN, 2, 1) returns "Orange".
		/// </summary>
		public string GetInfoAsString( string propertyId, string xGtin, byte deviceIndex, byte number )
		{
			foreach( DeviceDataProviderItem item in container )
			{
				if( item.propertyId == propertyId
					&& string.Compare( item.xGtin, xGtin, true ) == 0
					&& item.deviceIndex == deviceIndex && item.subGtin == null && item.number == number )
				{
					return item.propertyValue;
				}
			}
			return null;
		}

		/// <summary>
		/// For example, ("titelBase", the gateway GTIN, a panel sub-GTIN, 8) returns "Buzzer".
		/// </summary>
		public string GetInfoAsString( string propertyId, string xGtin, string subGtin, byte number )
		{
			foreach( DeviceDataProviderItem item in container )
			{
				if( item.propertyId == propertyId
					&& string.Compare( item.xGtin, xGtin, true ) == 0
					&& string.Compare( item.subGtin, subGtin, true ) == 0
					&& item.deviceIndex == 255 && item.number == number )
				{
					return item.propertyValue;
				}
			}
			return null;
		}
		#endregion

		#region GetInfoAsByte
		/// <summary>
		/// When the text is null or not a byte (such as "256", which overflows, or "Pir"), value is
		/// left untouched and false is returned, so the caller's prior value survives.
		/// </summary>
		private static bool ParseByte( string text, ref byte value )
		{
			if( text != null )
			{
				try
				{
					value = byte.Parse( text );
					return true;
				}
				catch
				{ }
			}
			return false;
		}

		public bool GetInfoAsByte( string propertyId, string xGtin, ref byte value )
		{
			return ParseByte( GetInfoAsString( propertyId, xGtin ), ref value );
		}

		public bool GetInfoAsByte( string propertyId, string xGtin, string subGtin, ref byte value )
		{
			return ParseByte( GetInfoAsString( propertyId, xGtin, subGtin ), ref value );
		}

		public bool GetInfoAsByte( string propertyId, string xGtin, byte deviceIndex, ref byte value )
		{
			return ParseByte( GetInfoAsString( propertyId, xGtin, deviceIndex ), ref value );
		}

		public bool GetInfoAsByte( string propertyId, string xGtin, byte deviceIndex, byte number, ref byte value )
		{
			return ParseByte( GetInfoAsString( propertyId, xGtin, deviceIndex, number ), ref value );
		}

		public bool GetInfoAsByte( string propertyId, string xGtin, string subGtin, byte number, ref byte value )
		{
			return ParseByte( GetInfoAsString( propertyId, xGtin, subGtin, number ), ref value );
		}
		#endregion

		public void UpdateGtin( InputDevice inputDevice )
		{
			StringObject gtin = inputDevice.memoryBank.GetDataItemStringObject( "gtin" );
			MemoryBank_InputDevice memoryBank = inputDevice.GetMemoryBank( 2 );

			// This literal is the gateway GTIN registered in InitClass.
			if( gtin.text == "4008321957085" )
			{
				// A bank 2 built for another GTIN is destroyed and rebuilt so that its description
				// items fit this device.
				if( memoryBank != null && memoryBank.gtin != gtin.text )
				{
					memoryBank.Destroy();
					memoryBank = null;
				}
				if( memoryBank == null )
				{
					memoryBank = new MemoryBank_InputDevice( inputDevice, 2 );
					memoryBank.gtin = "4008321957085";
					memoryBank.bankExisting.ValidWert = true;
					memoryBank.AddDescriptionItem( new MemoryBankDescriptionItem( new DataItemDiscriptor( "panelGtin" ), 3, 8 ) );
					memoryBank.AddDescriptionItem( new MemoryBankDescriptionItem( new DataItemDiscriptor( "panelSerialNumber" ), 9, 16 ) );
					memoryBank.AddDescriptionItem( new MemoryBankDescriptionItem( new DataItemDiscriptor( "dpPanelSerialNumber" ), 9, 16, TypeMemoryBankFormat.DPSerial ) );
					memoryBank.AddDescriptionItem( new MemoryBankDescriptionItem( new DataItemDiscriptor( "panelChannelSize" ), 17 ) );
					inputDevice.Add( memoryBank );
				}
			}
			else if( memoryBank != null )
			{
				// A device with any other GTIN loses a bank 2 it may have had.
				memoryBank.Destroy();
			}
		}
	}

	public class DeviceDataProviderCenter
	{
		/// <summary>
		/// The constructor fills the catalogue, so every caller shares one populated instance.
		/// </summary>
		public static DeviceDataProvider deviceDataProvider = new DeviceDataProvider();
	}
}
