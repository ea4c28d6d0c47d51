/*
 * Holds blink settings as data items and routes blink start, change and stop requests to
 * ControlGearContainer, choosing the overload from the element's XmlName. BlinkStart and BlinkStop
 * also set the active flag, while BlinkChange leaves it alone. The static InitClass builds the
 * descriptor list once, and the constructor looks descriptors up by name from that list.
 * ControlGearBlinkCenter exposes one shared instance.
 */
using Common;
using DaliCommunication;


namespace DaliControlGear
{
	public class ControlGearBlink : ElementDataItems
	{
		public ValidBool active;
		public static DataItemDiscriptorList dataItemList = null;

        public ValidByte levelMin;
        public ValidByte levelMax;
        public ValidByte levelBack;
        public ValidDouble intervalTime;

        public ValidByte mode;

		/// <summary>
		/// Because this is static, the value set by one BlinkStart call applies to every instance
		/// until it is set again.
		/// </summary>
		public static bool restoreAll = true;

		public void BlinkStart( Element element, bool parRestoreAll )
		{
			// Any exception thrown while starting is caught and discarded, so the caller gets no
			// sign that the start failed.
			try
			{
				restoreAll = parRestoreAll;
				BlinkStart( element );
			}
			catch
			{ }
		}
		public enum Blinkstate
		{
			startStopClick = 0,
			timeChanged,
			maxChanged,
			minChanged,
			adrChanged,
			backChanged,
			backSet,
			sendMinMax,

			on,
			off,
			blink,
			start,
			stop,
			noState
		}
		public void BlinkStart( Element element )
		{
			if( element != null )
			{
				// A container element sets active without any call to ControlGearContainer.
				// Unlisted names reach the default, which starts blinking only for a
				// DaliUnit_BaseExtended and otherwise leaves active unchanged.
				switch( element.XmlName )
				{
					case "ControlGear":
						ControlGearContainer.BlinkStart( element as ControlGear );
						active.ValidWert = true;
                        break;
					case "ControlGearContainer":
                        active.ValidWert = true;
                        break;

					case "ControlGearGroup":
						ControlGearContainer.BlinkStart( element as ControlGearGroup );
						active.ValidWert = true;
                        break;
					case "ControlGearGroupContainer":
						ControlGearContainer.BlinkStart( element as ControlGearGroupContainer );
						active.ValidWert = true;
                        break;

					default:
						DaliUnit_BaseExtended daliUnitBaseExtended = element as DaliUnit_BaseExtended;
						if( daliUnitBaseExtended != null )
						{
							ControlGearContainer.BlinkStart( element as DaliUnit_BaseExtended );
							active.ValidWert = true;
                        }
						break;
				}
			}
		}
		public void BlinkChange( Element element )
		{
			if( element != null )
			{
				// Routing matches BlinkStart, including no call for a container element.
				switch( element.XmlName )
				{
					case "ControlGear":
						ControlGearContainer.BlinkChange( element as ControlGear );
						break;
					case "ControlGearContainer":
						break;

					case "ControlGearGroup":
						ControlGearContainer.BlinkChange( element as ControlGearGroup );
						break;
					case "ControlGearGroupContainer":
						ControlGearContainer.BlinkChange( element as ControlGearGroupContainer );
						break;

					default:
						DaliUnit_BaseExtended daliUnitBaseExtended = element as DaliUnit_BaseExtended;
						if( daliUnitBaseExtended != null )
						{
							ControlGearContainer.BlinkChange( element as DaliUnit_BaseExtended );
						}
						break;
				}
			}
		}
        /// <summary>
        /// Only a ControlGear forwards the adrchange flag; every other element is ignored.
        /// </summary>
        public void BlinkChange(Element element, bool adrchange)
        {
            if (element != null)
            {
                switch (element.XmlName)
                {
                    case "ControlGear":
                        ControlGearContainer.BlinkChange(element as ControlGear, adrchange);
                        break;                    

                    default:                        
                        break;
                }
            }
        }
		public void BlinkStop()
		{
			// Blinking stops whichever element started it.
			ControlGearContainer.BlinkStop();
			active.ValidWert = false;
		}
       	
        public enum TreeSelected
        {
            TClear = 0,
            TWizard,
            TDaliUnit,
            TActualDaliUnit,
            TControlGear,
            TControlGearContainer,
            TControlGearGroup,
            TControlGearGroupContainer
        }
        #region InitClass
        /// <summary>
        /// Each name added here must match a GetDataItemByName lookup in the constructor.
        /// </summary>
        public static void InitClass()
        {
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("active", 150));
                dataItemList.list.Add(new DataItemDiscriptor("levelMin", 150));
                dataItemList.list.Add(new DataItemDiscriptor("levelMax", 150));
                dataItemList.list.Add(new DataItemDiscriptor("levelBack", 150));
                dataItemList.list.Add(new DataItemDiscriptor("intervalTime", 150));
            }
        }
        #endregion

        #region constructor

        public ControlGearBlink()
		{
            if (dataItemList == null)
            {
                InitClass();
            }
			xmlName = "DaliControlGearBlink";
			name = "DaliControlGearBlink";

            active = new ValidBool(dataItemList.GetDataItemByName("active"), this);
            // A new instance reports no blink until BlinkStart marks it active.
            active.ValidWert = false;
            dataItems.Add(active);

            levelMin = new ValidByte(dataItemList.GetDataItemByName("levelMin"), this);
            dataItems.Add(levelMin);

            levelMax = new ValidByte(dataItemList.GetDataItemByName("levelMax"), this);
            dataItems.Add(levelMax);

            levelBack = new ValidByte(dataItemList.GetDataItemByName("levelBack"), this);
            dataItems.Add(levelBack);

            intervalTime = new ValidDouble(dataItemList.GetDataItemByName("intervalTime"), this);
            dataItems.Add(intervalTime);
        }  
		#endregion

	}
	public class ControlGearBlinkCenter
	{
		public static ControlGearBlink controlGearBlink = new ControlGearBlink();       
    }
}
