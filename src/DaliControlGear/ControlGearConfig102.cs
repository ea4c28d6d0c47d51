/*
 * Models the stored configuration of one DALI control gear: port, short address, group membership,
 * fade settings, levels and sixteen scene levels, each held as a ValidByte or ValidBool that
 * carries a value and a valid flag. Capture fills it from a live ControlGear, and Compare then
 * drops every item the gear already matches. GetSendDiscriptorList picks the items to transmit,
 * and AddSendSequence turns one picked item into a DALI frame sequence for the gear's port.
 * AddSendResetSequence builds broadcast sequences that bring every gear on the selected ports back
 * to the defaults that ResetGear writes into the model.
 */
namespace DaliControlGear
{
    using Common;
	using DaliCommunication;
	
	using System.Windows.Forms;
	using System.Drawing.Imaging;
	using System.Collections.Generic;
	using System.Text;

    
    /// <summary>
    /// Each item built in the constructor is bound to the descriptor of the same name in the shared
    /// static dataItemList and added to dataItems, so the base class can find, display and change
    /// it by name.
    /// </summary>
    public class ControlGearConfig102 : ElementDataItems
    {
		#region public item definitions
		
		public ValidByte port;
		public ValidByte shortAddress;
		public ValidByte fadeTime;
		public ValidByte fadeRate;
		public ValidByte levelPhysMin;
		public ValidByte levelMin;
		public ValidByte levelMax;
		public ValidByte levelPowerOn;
		public ValidByte levelSysFailure;
		public ValidByte relayIndex;
		public ValidString idRef;
		
		/// <summary>
		/// Index i is group i and holds 16 entries, all created in the constructor; other methods
		/// index it from 0 to 15 without a bounds check.
		/// </summary>
		public ValidBool[] groups = new ValidBool[16];
		/// <summary>
		/// Filled with exactly 16 entries, scene 0 to 15, by the constructor; ResetGear,
		/// GetSendDiscriptorList, AddSendSequence, Capture and Compare all index it from 0 to 15.
		/// </summary>
		public List<ValidByte> scenes = new List<ValidByte>();
		
		#endregion
		
		#region construction
		
        /// <summary>
        /// Init must have filled dataItemList before any GetDataItemByName lookup below, so it is
        /// called here on first construction. The defaults set here match the values that
        /// AddSendResetSequence broadcasts: fade time 0, fade rate 7, the option
        /// defaultLevelPhysMin for both physical and user minimum, and 254 for max, power-on and
        /// failure level. The exception is the scenes, which start at 254 here, while ResetGear
        /// sets them to 255.
        /// </summary>
        public ControlGearConfig102()
            : base()
        {
            if (dataItemList == null)
                Init();

            xmlName = "ControlGearConfig102";
            name = "Ballast";
			
			titel = new ValidString( dataItemList.GetDataItemByName( "titel" ), this );
			dataItems.Add( titel );
			
			port = new ValidByte( dataItemList.GetDataItemByName( "port" ), this );
			dataItems.Add( port );
			
			shortAddress = new ValidByte( dataItemList.GetDataItemByName( "shortAddress" ), this );
			// 255 marks an unassigned short address: it is displayed as "MASK", and
			// AddSendSequence refuses to send for it.
			shortAddress.Wert = 255;
			dataItems.Add( shortAddress );
			
			for ( byte i = 0; i < 16; i++ )
            {
				groups[ i ] = new ValidBool( dataItemList.GetDataItemByName( "group_" + i.ToString() ), this );
				dataItems.Add( groups[ i ] );
			}
			
			fadeTime = new ValidByte( dataItemList.GetDataItemByName( "fadeTime" ), this );			
			fadeTime.Wert = 0;
			dataItems.Add( fadeTime );
			
			fadeRate = new ValidByte( dataItemList.GetDataItemByName( "fadeRate" ), this );
			fadeRate.Wert = 7;
			dataItems.Add( fadeRate );
			
			levelPhysMin = new ValidByte( dataItemList.GetDataItemByName( "levelPhysMin" ), this );
			levelPhysMin.Wert = Options.GetOptionByte( "defaultLevelPhysMin" );
			dataItems.Add( levelPhysMin );
			
			levelMin = new ValidByte( dataItemList.GetDataItemByName( "levelMin" ), this );
			// The minimum level also starts from the physical-minimum option and not from a
			// separate default.
			levelMin.Wert = Options.GetOptionByte( "defaultLevelPhysMin" );
			dataItems.Add( levelMin );
			
			levelMax = new ValidByte( dataItemList.GetDataItemByName( "levelMax" ), this );
			levelMax.Wert = 254;
			dataItems.Add( levelMax );
			
			levelPowerOn = new ValidByte( dataItemList.GetDataItemByName( "levelPowerOn" ), this );
			levelPowerOn.Wert = 254;
			dataItems.Add( levelPowerOn );
			
			levelSysFailure = new ValidByte( dataItemList.GetDataItemByName( "levelSysFailure" ), this );
			levelSysFailure.Wert = 254;
			dataItems.Add( levelSysFailure );
			
			for ( byte i = 0; i < 16; i++ )
            {
				ValidByte item = new ValidByte( dataItemList.GetDataItemByName( "scene_" + i.ToString() ), this );
				item.Wert = 254;
				dataItems.Add( item );
				scenes.Add( item );
			}
			
			relayIndex = new ValidByte( dataItemList.GetDataItemByName( "relayIndex" ), this );
			relayIndex.Wert = 0;
			dataItems.Add( relayIndex );
			
			idRef = new ValidString( dataItemList.GetDataItemByName( "idRef" ), this );
			dataItems.Add( idRef );
		}

        /// <summary>
        /// Shared by all instances. It is created once by Init and holds one descriptor per item
        /// plus "toString" and "groups", which have no backing field in the constructor; "groups"
        /// is computed in GetDataItemStringObject.
        /// </summary>
        static DataItemDiscriptorList dataItemList = null;
		
        /// <summary>
        /// Does nothing after the first call. The order of the Add calls is the order of the list
        /// that FillDataItemDiscriptorList passes on when it adds the full list.
        /// </summary>
        public static void Init()
        {
            if ( dataItemList == null )
            {
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add( new DataItemDiscriptor( "titel", 150 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "toString", 150 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "port" ) );
				dataItemList.list.Add( new DataItemDiscriptor( "shortAddress", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_0", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_1", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_2", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_3", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_4", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_5", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_6", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_7", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_8", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_9", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_10", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_11", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_12", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_13", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_14", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "group_15", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "groups", 250 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "fadeTime", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "fadeRate", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "levelPhysMin", 100 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "levelMin", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "levelMax", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "levelPowerOn", 100 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "levelSysFailure", 150 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_0", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_1", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_2", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_3", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_4", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_5", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_6", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_7", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_8", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_9", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_10", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_11", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_12", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_13", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_14", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "scene_15", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "relayIndex", 75 ) );
				dataItemList.list.Add( new DataItemDiscriptor( "idRef", 75 ) );
			}
        }
		
		#endregion
		
		#region public methods
		
		/// <summary>
		/// A change to any single group bit also raises a change for the combined "groups" item, so
		/// whatever shows that joined text refreshes with it. Every message, whether matched or
		/// not, still goes on to the base class afterwards.
		/// </summary>
		public override void SendMessage( ChangeMessage message )
		{
			if ( message.element == this && message.type == TypeMessage.ChangeValue )
            {
				switch ( message.name )
                {
				case "group_0":
				case "group_1":
				case "group_2":
				case "group_3":
				case "group_4":
				case "group_5":
				case "group_6":
				case "group_7":
				case "group_8":
				case "group_9":
				case "group_10":
				case "group_11":
				case "group_12":
				case "group_13":
				case "group_14":
				case "group_15":
					SendChangeMessage( "groups" );
					break;
				}
			}
			base.SendMessage( message );
		}
		
        /// <summary>
        /// Adds this class's descriptors only when deep is between 1 and deepMax. With onlyDefault
        /// the short set toString, port and shortAddress is added, otherwise the whole static list.
        /// The base class is called either way.
        /// </summary>
        public override void FillDataItemDiscriptorList( DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax )
        {
            if ( deep <= deepMax && deep > 0 )
            {
                if ( onlyDefault )
                {
					list.AddItem( dataItemList.GetDataItemByName( "toString" ) );
					list.AddItem( dataItemList.GetDataItemByName( "port" ) );
					list.AddItem( dataItemList.GetDataItemByName( "shortAddress" ) );
                }
                else
					list.AddList( dataItemList );
            }
			base.FillDataItemDiscriptorList( list, onlyDefault, deep, deepMax );
		}

        /// <summary>
        /// Builds display text for the three items that need formatting here; every other
        /// descriptor goes to the base class.
        /// </summary>
        public override StringObject GetDataItemStringObject( DataItemDiscriptor discriptor )
        {
			switch ( discriptor.Name )
            {
			case "port":
				return new StringObject( DaliHelper.PortToString( port.Wert ), true );
				
			case "shortAddress":
				{
					if ( shortAddress.Wert == 255 )
						return new StringObject( "MASK", true );
					
					byte value;
					
					// With the startWithOne option, numbers are shown one-based: short address 5
					// is shown as 6.
					if ( Options.GetOptionBool( "startWithOne" ) )
						value = (byte)( shortAddress.Wert + 1 );
					else
						value = shortAddress.Wert;
					
					return new StringObject( value.ToString() );
				}					
				
			case "groups":
				{
					// Lists the set groups as a comma-separated list, for example groups 0 and 3
					// give "0, 3", or "1, 4" with startWithOne. If no group is set the text is
					// "-". The result is marked valid only if all 16 group items are valid.
					bool flagValid = true;
				
					StringBuilder builder = new StringBuilder();
				
					for ( byte i = 0; i < 16; i++ )
                    {
						if ( groups[ i ].Valid && groups[ i ].Wert )
                        {
							if ( builder.Length > 0 )
								builder.Append( ", " );
						
							if ( Options.GetOptionBool( "startWithOne" ) )
								builder.Append( i + 1 );
							else
								builder.Append( i );
						}

						if ( !groups[ i ].Valid )
							flagValid = false;
					}
					
					if ( builder.Length == 0 )
						builder.Append( "-" );

					return new StringObject( builder.ToString(), flagValid );
				}
			}
			
			return base.GetDataItemStringObject( discriptor );
		}
		
        /// <summary>
        /// Unlike the displayed shortAddress column, this text prints the stored address without
        /// the startWithOne offset.
        /// </summary>
        public override string ToString()
        {
			StringBuilder builder = new StringBuilder();
			
			builder.Append( "Port " );
			builder.Append( DaliHelper.PortToString( port.Wert ) );
			
			builder.Append( ", Address " );
			if ( shortAddress.Wert == 255 )
				builder.Append( "MASK" );
			else
				builder.Append( shortAddress.ToString() );
			
			return builder.ToString();
		}
		
		/// <summary>
		/// Group numbers of 16 or more are ignored.
		/// </summary>
		public void AddToGroup( byte groupNumber )
        {
			if ( groupNumber < 16 )
				groups[ groupNumber ].ValidWert = true;
		}
		
		/// <summary>
		/// Only device type 7 has a configuration class, ControlGearConfig208. Any other type
		/// returns false without searching, and type 7 returns true only if such a child element
		/// already exists.
		/// </summary>
		public bool ExistDeviceTypeConfig( byte deviceType )
        {
			string deviceTypeXmlName = null;
			
			switch ( deviceType )
            {
			case 7:
				deviceTypeXmlName = "ControlGearConfig208";
				break;
			default:
				return false;
			}
			
			Element element = GetElementByXmlName( deviceTypeXmlName );
			if ( element != null )
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Returns the existing child with this xml name, or creates, adds and returns one for the
		/// known name "ControlGearConfig208". Any other unknown name gives null.
		/// </summary>
		public Element GetMakeDeviceTypeConfig( string deviceTypeXmlName )
        {
			Element element = null;
			
			element = GetElementByXmlName( deviceTypeXmlName );
			
			if ( element == null )
            {
				switch ( deviceTypeXmlName )
                {
				case "ControlGearConfig208":
					element = new ControlGearConfig208();
					Add( element );
					break;
				}
			}
			
			return element;
		}
		
		/// <summary>
		/// Writes into the model the same defaults that AddSendResetSequence broadcasts: no groups,
		/// fade time 0, fade rate 7, minimum at the physical-minimum option, max, power-on and
		/// failure level at 254, and every scene at 255, which DALI treats as "not part of the
		/// scene".
		/// </summary>
		public void ResetGear()
        {
			for ( byte i = 0; i < 16; i++ )
				groups[ i ].ValidWert = false;

			fadeTime.ValidWert = 0;
			fadeRate.ValidWert = 7;

			levelPhysMin.ValidWert = Options.GetOptionByte( "defaultLevelPhysMin" );
			
			levelMin.ValidWert = Options.GetOptionByte( "defaultLevelPhysMin" );
			levelMax.ValidWert = 254;
			
			levelPowerOn.ValidWert = 254;
			levelSysFailure.ValidWert = 254;
			
			for ( byte i = 0; i < 16; i++ )
				scenes[ i ].ValidWert = 255;
		}
		
		/// <summary>
		/// Collects the descriptors of every valid item that needs sending. When flagReset is true
		/// the gear is assumed to hold the reset defaults, so items still equal to them are
		/// skipped. For example, fadeRate 7 is skipped, fadeRate 5 is listed, and a group is listed
		/// only when it is set. A null list is replaced by a new one. port, shortAddress and
		/// levelPhysMin are never listed.
		/// </summary>
		public override DataItemDiscriptorList GetSendDiscriptorList( DataItemDiscriptorList list, bool flagReset )
        {
			if ( list == null )
				list = new DataItemDiscriptorList();

			// Read once, because levelMin's reset default is this option value rather than a fixed
			// number.
			byte levelPhysMinDefault = Options.GetOptionByte( "defaultLevelPhysMin" );
			
			for ( byte i = 0; i < 16; i++ )
            {
				if ( groups[ i ].Valid && ( !flagReset || groups[ i ].Wert ) )
					list.AddItem( dataItemList.GetDataItemByName( "group_" + i.ToString() ) );
			}
			
			if ( fadeTime.Valid && ( !flagReset || fadeTime.Wert != 0 ) )
				list.AddItem( dataItemList.GetDataItemByName( "fadeTime" ) );
			
			if ( fadeRate.Valid && ( !flagReset || fadeRate.Wert != 7 ) )
				list.AddItem( dataItemList.GetDataItemByName( "fadeRate" ) );
			
			if ( levelMin.Valid && ( !flagReset || levelMin.Wert != levelPhysMinDefault ) )
				list.AddItem( dataItemList.GetDataItemByName( "levelMin" ) );
			
			if ( levelMax.Valid && ( !flagReset || levelMax.Wert != 254 ) )
				list.AddItem( dataItemList.GetDataItemByName( "levelMax" ) );
			
			if ( levelPowerOn.Valid && ( !flagReset || levelPowerOn.Wert != 254 ) )
				list.AddItem( dataItemList.GetDataItemByName( "levelPowerOn" ) );
			
			if ( levelSysFailure.Valid && ( !flagReset || levelSysFailure.Wert != 254 ) )
				list.AddItem( dataItemList.GetDataItemByName( "levelSysFailure" ) );

			for ( byte i = 0; i < 16; i++ )
            {
				// Under reset, 255 is the value the reset leaves in each scene, so only scenes
				// with a real level are sent.
				if ( scenes[ i ].Valid && ( !flagReset || scenes[ i ].Wert != 255 ) )
					list.AddItem( dataItemList.GetDataItemByName( "scene_" + i.ToString() ) );
			}

			return list;
		}
		
		/// <summary>
		/// Builds the DALI frames for the single item named by the container and adds them to it.
		/// The method returns false when the gear has no usable short address or belongs to another
		/// port. With flagReplacePortAddress, replacePort and replaceAddress are used instead of
		/// the stored port and address.
		/// </summary>
		public override bool AddSendSequence( DaliSequenceContainer daliSequenceContainer, bool flagReplacePortAddress, byte replacePort, byte replaceAddress )
        {
			if ( !shortAddress.Valid || shortAddress.Wert == 255 )
				return false;
			
			if ( flagReplacePortAddress )
            {
				if ( daliSequenceContainer.Port != replacePort )
					return false;
			}
            else
            {
				if ( !port.Valid || daliSequenceContainer.Port != port.Wert )
					return false;
			}

			// A DALI command address byte is the short address shifted left with the low selector
			// bit set, so short address 5 becomes (5 << 1) | 1 = 11. An address of 255 is the
			// broadcast address and is passed through unchanged.
			byte address;
			
			if ( flagReplacePortAddress )
            {
				if ( replaceAddress == 255 )
					address = 255;
				else
					address = (byte)( ( replaceAddress << 1 ) | 0x01 );
			}
            else
            {
				if ( shortAddress.Wert == 255 )
					address = 255;
				else
					address = (byte)( ( shortAddress.Wert << 1 ) | 0x01 );
			}

			// Each setting follows the same DALI pattern: load the value into the DTR, then send
			// the store command twice, because DALI configuration commands take effect only when
			// received twice in a row. Store commands 42 to 47 store max, min, system failure
			// level, power-on level, fade time and fade rate. Commands 64 to 79 store the DTR as
			// scene 0 to 15.
			DaliSequence sequence = new DaliSequence( TypePriority.C );
			
			switch ( daliSequenceContainer.GetItemName() )
            {
			case "fadeTime":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, fadeTime.Wert );
					sequence.AddTwoByteCommand( address, 46 );
					sequence.AddTwoByteCommand( address, 46 );
				}
				break;
				
			case "fadeRate":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, fadeRate.Wert );
					sequence.AddTwoByteCommand( address, 47 );
					sequence.AddTwoByteCommand( address, 47 );
				}
				break;
				
			case "levelMin":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, levelMin.Wert );
					sequence.AddTwoByteCommand( address, 43 );
					sequence.AddTwoByteCommand( address, 43 );
				}
				break;

			case "levelMax":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, levelMax.Wert );
					sequence.AddTwoByteCommand( address, 42 );
					sequence.AddTwoByteCommand( address, 42 );
				}
				break;
				
			case "levelPowerOn":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, levelPowerOn.Wert );
					sequence.AddTwoByteCommand( address, 45 );
					sequence.AddTwoByteCommand( address, 45 );
				}
				break;

			case "levelSysFailure":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, levelSysFailure.Wert );
					sequence.AddTwoByteCommand( address, 44 );
					sequence.AddTwoByteCommand( address, 44 );
				}
				break;
				
			case "scene_0":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 0 ].Wert );
					sequence.AddTwoByteCommand( address, 64 );
					sequence.AddTwoByteCommand( address, 64 );
				}
				break;
				
			case "scene_1":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 1 ].Wert );
					sequence.AddTwoByteCommand( address, 65 );
					sequence.AddTwoByteCommand( address, 65 );
				}
				break;
				
			case "scene_2":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 2 ].Wert );
					sequence.AddTwoByteCommand( address, 66 );
					sequence.AddTwoByteCommand( address, 66 );
				}
				break;

			case "scene_3":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 3 ].Wert );
					sequence.AddTwoByteCommand( address, 67 );
					sequence.AddTwoByteCommand( address, 67 );
				}
				break;
				
			case "scene_4":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 4 ].Wert );
					sequence.AddTwoByteCommand( address, 68 );
					sequence.AddTwoByteCommand( address, 68 );
				}
				break;
				
			case "scene_5":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 5 ].Wert );
					sequence.AddTwoByteCommand( address, 69 );
					sequence.AddTwoByteCommand( address, 69 );
				}
				break;
				
			case "scene_6":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 6 ].Wert );
					sequence.AddTwoByteCommand( address, 70 );
					sequence.AddTwoByteCommand( address, 70 );
				}
				break;
				
			case "scene_7":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 7 ].Wert );
					sequence.AddTwoByteCommand( address, 71 );
					sequence.AddTwoByteCommand( address, 71 );
				}
				break;
				
			case "scene_8":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 8 ].Wert );
					sequence.AddTwoByteCommand( address, 72 );
					sequence.AddTwoByteCommand( address, 72 );
				}
				break;

			case "scene_9":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 9 ].Wert );
					sequence.AddTwoByteCommand( address, 73 );
					sequence.AddTwoByteCommand( address, 73 );
				}
				break;
				
			case "scene_10":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 10 ].Wert );
					sequence.AddTwoByteCommand( address, 74 );
					sequence.AddTwoByteCommand( address, 74 );
				}
				break;
				
			case "scene_11":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 11 ].Wert );
					sequence.AddTwoByteCommand( address, 75 );
					sequence.AddTwoByteCommand( address, 75 );
				}
				break;
				
			case "scene_12":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 12 ].Wert );
					sequence.AddTwoByteCommand( address, 76 );
					sequence.AddTwoByteCommand( address, 76 );
				}
				break;
				
			case "scene_13":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 13 ].Wert );
					sequence.AddTwoByteCommand( address, 77 );
					sequence.AddTwoByteCommand( address, 77 );
				}
				break;

			case "scene_14":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 14 ].Wert );
					sequence.AddTwoByteCommand( address, 78 );
					sequence.AddTwoByteCommand( address, 78 );
				}
				break;
				
			case "scene_15":
				{
					sequence.AddTwoByteCommand( Const.DALI_Dtr, scenes[ 15 ].Wert );
					sequence.AddTwoByteCommand( address, 79 );
					sequence.AddTwoByteCommand( address, 79 );
				}
				break;
			
			// Any other item name is treated as a group item. It is sent only if
			// StringUtil.AnalyseConstDI finds a group number in it with the "Group" pattern,
			// otherwise the method returns false. Command 96 + n adds the gear to group n, and 112
			// + n removes it. A removal is skipped when the container's FlagReset is set, which
			// matches GetSendDiscriptorList listing only set groups under reset. A group number of
			// 16 or more leaves the sequence empty, but it is still added.
			default:
				{
					byte groupNumber = 0;
					
					if ( !StringUtil.AnalyseConstDI( daliSequenceContainer.GetItemName(), "Group", ref groupNumber ) )
						return false;
						
					if ( groupNumber < 16 )
                    {
						if ( groups[ groupNumber ].Wert )
                        {
							sequence.AddTwoByteCommand( address, (byte)( 96 + groupNumber ) );
							sequence.AddTwoByteCommand( address, (byte)( 96 + groupNumber ) );
						}
						else if ( !daliSequenceContainer.FlagReset )
						{
							sequence.AddTwoByteCommand( address, (byte)( 112 + groupNumber ) );
							sequence.AddTwoByteCommand( address, (byte)( 112 + groupNumber ) );
						}
					}
				}
				break;
			}
		
			// The result of the container's Add is returned as the method's result.
			return daliSequenceContainer.Add( sequence );
		}
		
        /// <summary>
        /// For each port whose bit is set in portMask (port 2 needs bit 4), the method appends
        /// broadcast (0xFF) sequences that undo a configuration. It removes the gear from all 16
        /// groups and sets fade time to 0 and fade rate to 7. It sets the minimum to the
        /// defaultLevelPhysMin option and the max to 254, then sets the power-on and failure levels
        /// and removes every scene. Ports at or above daliSequenceContainerPorts.Count are never
        /// visited. The method always returns true.
        /// </summary>
        public static bool AddSendResetSequence( DaliSequenceContainerPorts daliSequenceContainerPorts, uint portMask, ValidByte defaultLevelPowerOn, ValidByte defaultLevelSysFailure )
        {
			for ( byte port = 0; port < daliSequenceContainerPorts.Count; port++ )
            {
				if ( ( portMask & ( 1 << port ) ) != 0 )
                {
					DaliSequence sequence;

					sequence = new DaliSequence( TypePriority.C );
					
					// Remove-from-group commands 112 to 127 are split into two sequences of eight
					// groups each, and every command is sent twice.
					for ( byte group = 0; group < 8; group++ )
                    {
						sequence.AddTwoByteCommand( 0xFF, (byte)( 112 + group ) );
						sequence.AddTwoByteCommand( 0xFF, (byte)( 112 + group ) );
					}
					daliSequenceContainerPorts.AddSequence( sequence, port );
					
					sequence = new DaliSequence( TypePriority.C );
					
					for ( byte group = 0; group < 8; group++ )
                    {
						sequence.AddTwoByteCommand( 0xFF, (byte)( 120 + group ) );
						sequence.AddTwoByteCommand( 0xFF, (byte)( 120 + group ) );
					}
					daliSequenceContainerPorts.AddSequence( sequence, port );
					
					sequence = new DaliSequence( TypePriority.C );
					
					sequence.AddTwoByteCommand( Const.DALI_Dtr, 0 );
					sequence.AddTwoByteCommand( 0xFF, 46 );
					sequence.AddTwoByteCommand( 0xFF, 46 );
					
					sequence.AddTwoByteCommand( Const.DALI_Dtr, 0x07 );
					sequence.AddTwoByteCommand( 0xFF, 47 );
					sequence.AddTwoByteCommand( 0xFF, 47 );
					
					daliSequenceContainerPorts.AddSequence( sequence, port );
					
					sequence = new DaliSequence( TypePriority.C );
					
					byte levelPhysMinDefault = Options.GetOptionByte( "defaultLevelPhysMin" );
					
					sequence.AddTwoByteCommand( Const.DALI_Dtr, levelPhysMinDefault );
					sequence.AddTwoByteCommand( 0xFF, 43 );
					sequence.AddTwoByteCommand( 0xFF, 43 );
					daliSequenceContainerPorts.AddSequence( sequence, port );
					
					sequence = new DaliSequence( TypePriority.C );
					
					sequence.AddTwoByteCommand( Const.DALI_Dtr, 254 );
					sequence.AddTwoByteCommand( 0xFF, 42 );
					sequence.AddTwoByteCommand( 0xFF, 42 );
					
					// When no default is given, the store-power-on and store-failure commands
					// reuse the DTR, which still holds 254 from the max-level step above, so both
					// levels become 254. These commands must therefore stay after that DTR load in
					// the same sequence.
					if ( !defaultLevelPowerOn.Valid )
                    {
						sequence.AddTwoByteCommand( 0xFF, 45 );
						sequence.AddTwoByteCommand( 0xFF, 45 );
					}

					if ( !defaultLevelSysFailure.Valid )
                    {
						sequence.AddTwoByteCommand( 0xFF, 44 );
						sequence.AddTwoByteCommand( 0xFF, 44 );
					}
					
					daliSequenceContainerPorts.AddSequence( sequence, port );
					
					// A given default gets its own sequence that loads that value into the DTR
					// before storing it.
					if ( defaultLevelPowerOn.Valid )
                    {
						sequence = new DaliSequence( TypePriority.C );
						
						sequence.AddTwoByteCommand( Const.DALI_Dtr, defaultLevelPowerOn.Wert );
						sequence.AddTwoByteCommand( 0xFF, 45 );
						sequence.AddTwoByteCommand( 0xFF, 45 );
						
						daliSequenceContainerPorts.AddSequence( sequence, port );
					}

					if ( defaultLevelSysFailure.Valid )
                    {
						sequence = new DaliSequence( TypePriority.C );
						
						sequence.AddTwoByteCommand( Const.DALI_Dtr, defaultLevelSysFailure.Wert );
						sequence.AddTwoByteCommand( 0xFF, 44 );
						sequence.AddTwoByteCommand( 0xFF, 44 );
						
						daliSequenceContainerPorts.AddSequence( sequence, port );
					}
						
					sequence = new DaliSequence( TypePriority.C );
					
					// Remove-from-scene commands 80 to 95 clear scenes 0 to 15 in two sequences of
					// eight scenes each.
					for ( byte scene = 0; scene < 8; scene++ )
                    {
						sequence.AddTwoByteCommand( 0xFF, (byte)( 80 + scene ) );
						sequence.AddTwoByteCommand( 0xFF, (byte)( 80 + scene ) );
					}
					daliSequenceContainerPorts.AddSequence( sequence, port );
					
					sequence = new DaliSequence( TypePriority.C );
					
					for ( byte scene = 0; scene < 8; scene++ )
                    {
						sequence.AddTwoByteCommand( 0xFF, (byte)( 88 + scene ) );
						sequence.AddTwoByteCommand( 0xFF, (byte)( 88 + scene ) );
					}
					daliSequenceContainerPorts.AddSequence( sequence, port );
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Captures the status of a previously configured kg object into this new configuration object.
		/// Contrary to the Compare function, this simply copies the kg number and flags from the experimental object.
		/// </summary>
		/// <param name="gear">The control gear object to be represented by this configuration setup.</param>
		public void Capture( ControlGear gear )
        {
			this.titel.SetValidString = gear.Titel;
			
			this.port.SetValidByte = gear.port;
			this.shortAddress.SetValidByte = gear.shortAddress;
			
			for ( byte i = 0; i < 16; i++ )
				this.groups[ i ].SetValidBool = gear.groups[ i ];

			this.fadeTime.SetValidByte = gear.fadeTime;
			this.fadeRate.SetValidByte = gear.fadeRate;
			this.levelPhysMin.SetValidByte = gear.levelPhysMin;

			this.levelMin.SetValidByte = gear.levelMin;
			this.levelMax.SetValidByte = gear.levelMax;

			this.levelPowerOn.SetValidByte = gear.levelPowerOn;
			this.levelSysFailure.SetValidByte = gear.levelSysFailure;
			
			for ( byte i = 0; i < 16; i++ )
				this.scenes[ i ].SetValidByte = gear.scenes[ i ];
			
			// A device type 208 child of the gear is mirrored into a ControlGearConfig208 child of
			// this config, created if needed. This is done so that its settings are captured along
			// with the base ones.
			ControlGear208 gear208 = gear.GetElementByXmlName( "ControlGear208" ) as ControlGear208;
			if ( gear208 != null )
            {
				ControlGearConfig208 config208 = GetMakeDeviceTypeConfig( "ControlGearConfig208" ) as ControlGearConfig208;
				if ( config208 != null )
					config208.Capture( gear208 );
			}
		}
		
		/// <summary>
		/// Compares the status of the experimental object to this configured object, 
		/// and clears local flags if they are the same. In other words, this makes sure
		/// that only deviated flags  remains, so that kgconfiguration sendouts involve
		/// only those flags that have been interactively altered by the user, compared
		/// to previously known states.
		/// </summary>
		/// <param name="gear">The control gear object to be represented by this configuration setup.</param>
		public void Compare( ControlGear gear )
        {
			for ( byte i = 0; i < 16; i++ )
            {
				// Only items valid on both sides and equal in value are cleared. An item valid
				// here but invalid on the gear is kept, because there is nothing known to match it
				// against.
				if ( this.groups[ i ].Valid && gear.groups[ i ].Valid && this.groups[ i ].Wert == gear.groups[ i ].Wert )
					this.groups[ i ].Clear();
			}
			
			if ( fadeTime.Valid && gear.fadeTime.Valid && fadeTime.Wert == gear.fadeTime.Wert )
				fadeTime.Clear();

			if ( fadeRate.Valid && gear.fadeRate.Valid && fadeRate.Wert == gear.fadeRate.Wert )
				fadeRate.Clear();

			// levelPhysMin is compared and cleared like the others, although GetSendDiscriptorList
			// never lists it for sending.
			if ( levelPhysMin.Valid && gear.levelPhysMin.Valid && levelPhysMin.Wert == gear.levelPhysMin.Wert )
				levelPhysMin.Clear();

			if ( levelMin.Valid && gear.levelMin.Valid && levelMin.Wert == gear.levelMin.Wert )
				levelMin.Clear();
			
			if ( levelMax.Valid && gear.levelMax.Valid && levelMax.Wert == gear.levelMax.Wert )
				levelMax.Clear();

			if ( levelPowerOn.Valid && gear.levelPowerOn.Valid && levelPowerOn.Wert == gear.levelPowerOn.Wert )
				levelPowerOn.Clear();

			if ( levelSysFailure.Valid && gear.levelSysFailure.Valid && levelSysFailure.Wert == gear.levelSysFailure.Wert )
				levelSysFailure.Clear();

			for ( byte i = 0; i < 16; i++ )
            {
				if ( this.scenes[ i ].Valid && gear.scenes[ i ].Valid && this.scenes[ i ].Wert == gear.scenes[ i ].Wert )
					this.scenes[ i ].Clear();
			}
		}
		
		#endregion
	}
}
