/*
 * Keeps the collection of DeviceTitel records, which hold the user titles of control gear, input
 * couplers, input sub-couplers and input channels, and ties each record to the live device element
 * by adding the record as that element's child. Lookups find records by title, by port and short
 * address (optionally channel and device type), or by GTIN and serial number (optionally device
 * index and channel). The Update methods reconcile stored records with scanned devices: a match on
 * identification data wins over a match on address, and the shared existing flag marks which
 * records belong to a device now seen. Unique titles come from GenerateAutoTitel or the inherited
 * AutoTitel. InitInputDevice must run first so that panel GTIN and serial changes reach
 * UpdateInputDeviceMemoryBank2.
 */
using System;
using System.Text;

namespace DaliCommunication
{
    /// <summary>
    /// Class DeviceTitelContainer
    /// </summary>
    public class DeviceTitelContainer : Common.Element
    {
        #region class Constructor, ToString

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceTitelContainer()
        {
            // Both names are the same literal; child records are rebuilt by GetContainerElement
            // from their own xml name, "DeviceTitel".
            xmlName = "DeviceTitelContainer";
            name = "DeviceTitelContainer";

            generateToStringMessageWithCountChange = true;
            storeContainerInXml = true;
        }

        /// <summary>
        /// to string
        /// </summary>
        public override string ToString()
        {
            // A container that exists but is empty reports "Count: 0"; "No device" appears only
            // while the inherited container is still null.
            if (container != null)
            {
                return "Count: " + container.Count.ToString();
            }
            return "No device";
        }

        #endregion

        #region class Find/GetDevice

        /// <summary>
        /// Search and returns a device with the requested address
        /// </summary>
        /// <param name="deviceTitelClass">Device class (e.g. ControlGear)</param>
        /// <param name="titel">The desired titel</param>
        /// <param name="index">The index of item</param>
        /// <returns>device</returns>
        public DeviceTitel GetDevice(
            TypeDeviceTitelClass deviceTitelClass,
            string titel,
            int index)
        {
            // Delegates with ignoreCase set to true, so "Lamp 1" and "LAMP 1" find the same
            // record; GetMakeDeviceTitel and both title-setting methods rely on this
            // case-insensitive lookup.
            return GetDevice(deviceTitelClass, titel, index, true);
        }

        /// <summary>
        /// Search and returns a device with the requested address
        /// </summary>
        /// <param name="deviceTitelClass">Device class (e.g. ControlGear)</param>
        /// <param name="titel">The desired titel</param>
        /// <param name="index">The index of item</param>
        /// <returns>device</returns>
        public DeviceTitel GetDevice(
            TypeDeviceTitelClass deviceTitelClass,
            string titel,
            int index,
            bool ignoreCase)
        {
            // n counts the matches seen so far and index picks the nth one: index 0 returns the
            // first match and index 1 the second record with the same class and title. A negative
            // index, a Nothing class, a null or empty title or a null container all yield null.
            int n = 0;
            if (deviceTitelClass != TypeDeviceTitelClass.Nothing)
            {
                if (titel != null && titel.Length > 0)
                {
                    if (container != null)
                    {
                        foreach (DeviceTitel item in container)
                        {
                            if (item.deviceTitelClass == deviceTitelClass)
                            {
                                // string.Compare treats a null item text as smaller than any
                                // non-empty title, so records without text never match here.
                                if (
                                    string.Compare(item.titel.Text, titel, ignoreCase) == 0)
                                {
                                    if (n == index)
                                        return item;
                                    n++;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Search and returns a device with the requested address
        /// </summary>
        /// <param name="deviceTitelClass">Device class (e.g. ControlGear)</param>
        /// <param name="port">Number port</param>
        /// <param name="shortAddress">Short address of device</param>
        /// <param name="index">The index of item</param>
        /// <returns>device</returns>
        public DeviceTitel GetDevice(
            TypeDeviceTitelClass deviceTitelClass,
            byte port,
            byte shortAddress,
            int index)
        {
            // Only records whose port and short address are both Valid take part, so a record with
            // a stale, invalid address is never returned by address. Callers walk every record at
            // one address by raising index until null comes back.
            int n = 0;
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.port.Valid && item.shortAddress.Valid)
                    {
                        if (item.deviceTitelClass == deviceTitelClass
                            && item.port.Wert == port
                            && item.shortAddress.Wert == shortAddress)
                        {
                            if (n == index)
                                return item;
                            n++;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Selects on the same three fields as the overload above: class, port and short address,
        /// each record needing a Valid port and short address.
        /// </summary>
        public DeviceTitel GetDevice(
            string daliUnitSerialNumber,
            TypeDeviceTitelClass deviceTitelClass,
            byte port,
            byte shortAddress,
            int index)
        {
            int n = 0;
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.port.Valid && item.shortAddress.Valid)
                    {
                        if (item.deviceTitelClass == deviceTitelClass
                            && item.port.Wert == port
                            && item.shortAddress.Wert == shortAddress)
                        {
                            if (n == index)
                                return item;
                            n++;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the channel to the match, but only port and short address must be Valid; an invalid
        /// channel is still compared by its stored Wert.
        /// </summary>
        public DeviceTitel GetDevice(
            string daliUnitSerialNumber,
            TypeDeviceTitelClass deviceTitelClass,
            byte port,
            byte shortAddress,
            byte channel,
            int index)
        {
            int n = 0;
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.port.Valid && item.shortAddress.Valid)
                    {
                        if (item.deviceTitelClass == deviceTitelClass
                            && item.port.Wert == port
                            && item.shortAddress.Wert == shortAddress
                            && item.channel.Wert == channel)
                        {
                            if (n == index)
                                return item;
                            n++;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Stricter than the other address overloads: port, short address, channel and device type
        /// must all be Valid before any comparison. UpdateInputDeviceChannel walks this overload
        /// with a rising index to collect candidates for one channel.
        /// </summary>
        public DeviceTitel GetDevice(
            TypeDeviceTitelClass deviceTitelClass,
            byte port,
            byte shortAddress,
            byte channel,
            byte deviceType,
            int index)
        {
            int n = 0;
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.port.Valid
                        && item.shortAddress.Valid
                        && item.channel.Valid
                        && item.deviceType.Valid)
                    {
                        if (item.deviceTitelClass == deviceTitelClass
                            && item.port.Wert == port
                            && item.shortAddress.Wert == shortAddress
                            && item.channel.Wert == channel
                            && item.deviceType.Wert == deviceType)
                        {
                            if (n == index)
                                return item;
                            n++;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Search and returns a device with the requested address
        /// </summary>
        /// <param name="xGtin">String xGtin</param>
        /// <param name="xSerialNumber">String xSerialNumber</param>
        /// <param name="index">The index of item</param>
        /// <returns>device</returns>
        public DeviceTitel GetDevice(
            string xGtin,
            string xSerialNumber,
            int index)
        {
            // Only ControlGear and InputCoupler records are searched. GTIN and serial are compared
            // with ==, so unlike the title lookup the match is case-sensitive and both fields must
            // be Valid; UpdateControlGear uses this to recognise a gear after its address changed.
            int n = 0;
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.deviceTitelClass == TypeDeviceTitelClass.ControlGear
                        || item.deviceTitelClass == TypeDeviceTitelClass.InputCoupler)
                    {
                        if (item.xGtin.Valid && item.xSerialNumber.Valid)
                        {
                            if (item.xGtin.Text == xGtin
                                && item.xSerialNumber.Text == xSerialNumber)
                            {
                                if (n == index)
                                    return item;
                                n++;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same identification match as the overload above, but restricted to the given class
        /// instead of the two fixed classes.
        /// </summary>
        public DeviceTitel GetDevice(
            TypeDeviceTitelClass deviceTitelClass,
            string xGtin,
            string xSerialNumber,
            int index)
        {
            int n = 0;
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.deviceTitelClass == deviceTitelClass)
                    {
                        if (item.xGtin.Valid && item.xSerialNumber.Valid)
                        {
                            if (item.xGtin.Text == xGtin
                                && item.xSerialNumber.Text == xSerialNumber)
                            {
                                if (n == index)
                                    return item;
                                n++;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Extends the identification match with the device index, which must also be Valid; this
        /// separates several logical devices that share one GTIN and serial number.
        /// </summary>
        public DeviceTitel GetDevice(
            TypeDeviceTitelClass deviceTitelClass,
            string gtin,
            string serialNumber,
            byte deviceIndex,
            int index)
        {
            int n = 0;
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.deviceTitelClass == deviceTitelClass)
                    {
                        if (item.xGtin.Valid && item.xSerialNumber.Valid && item.deviceIndex.Valid)
                        {
                            if (item.xGtin.Text == gtin
                                && item.xSerialNumber.Text == serialNumber
                                && item.deviceIndex.Wert == deviceIndex)
                            {
                                if (n == index)
                                    return item;
                                n++;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Narrowest identification match: class, GTIN, serial, device index and channel. The
        /// channel-level update uses it to find a channel title again after the device moved to
        /// another address.
        /// </summary>
        public DeviceTitel GetDevice(
            TypeDeviceTitelClass deviceTitelClass,
            string gtin,
            string serialNumber,
            byte deviceIndex,
            byte channel,
            int index)
        {
            int n = 0;
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.deviceTitelClass == deviceTitelClass)
                    {
                        if (item.xGtin.Valid && item.xSerialNumber.Valid && item.deviceIndex.Valid && item.channel.Valid)
                        {
                            if (item.xGtin.Text == gtin
                                && item.xSerialNumber.Text == serialNumber
                                && item.deviceIndex.Wert == deviceIndex
                                && item.channel.Wert == channel)
                            {
                                if (n == index)
                                    return item;
                                n++;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Find-or-create by title. Because the lookup ignores case, asking for "lamp" returns an
        /// existing "Lamp" record unchanged, without rewriting its text. A new record gets the
        /// exact text and is added; no uniqueness check is needed since the lookup just failed. A
        /// Nothing class or an empty title gives null.
        /// </summary>
        public DeviceTitel GetMakeDeviceTitel(
            TypeDeviceTitelClass deviceTitelClass,
            string titel)
        {
            if (deviceTitelClass != TypeDeviceTitelClass.Nothing)
            {
                if (titel != null && titel.Length > 0)
                {
                    DeviceTitel deviceTitel = GetDevice(deviceTitelClass, titel, 0);
                    if (deviceTitel == null)
                    {
                        deviceTitel = new DeviceTitel(deviceTitelClass);
                        deviceTitel.titel.ValidText = titel;
                        Add(deviceTitel);
                    }
                    return deviceTitel;
                }
            }
            return null;
        }

        #endregion

        #region class Manage DeviceTitel

        /// <summary>
        /// Removes all information about the occurrence of all DeviceTitel
        /// </summary>
        /// <param name="deviceTitelClass">DeviceTitelClass</param>
        public void ClearContainer(TypeDeviceTitelClass deviceTitelClass)
        {
            // Only clears the existing flag of records of the given class; nothing is removed from
            // the container.
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.deviceTitelClass == deviceTitelClass)
                    {
                        item.existing.ValidWert = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a title only for a record that has none: null, an already titled record or one
        /// failing CheckUsable returns false and changes nothing.
        /// </summary>
        public bool GenerateAutoTitel(DeviceTitel deviceTitel)
        {
            if (deviceTitel == null)
                return false;

            if (deviceTitel.titel.Valid && deviceTitel.titel.Text.Length > 0)
                return false;

            if (deviceTitel.CheckUsable() == false)
                return false;

            byte addr = deviceTitel.shortAddress.Wert;
            // With the startWithOne option the shown address is one higher, so short address 5
            // appears as 6. The value 0xff is left as it is because a byte increment would wrap it
            // to 0.
            if (Common.Options.GetOptionBool("startWithOne"))
            {
                if (addr != 0xff)
                    addr++;
            }

            // n picks the candidate: 0 gives the plain title and each collision appends " n", so
            // if "<base>" is taken the next tries are "<base> 1", then "<base> 2". The loop ends
            // only by returning, either when a free title is stored or when the class cannot be
            // titled.
            int n = 0;
            string titel = null;
            while (true)
            {
                switch (deviceTitel.deviceTitelClass)
                {
                    case TypeDeviceTitelClass.ControlGear:

                        #region DeviceTitelClass.ControlGear

                        // The registered delegate, when present, replaces the built-in text and
                        // receives n so that each retry can produce a different title.
                        if (DeviceTitelCenter.dlgGenerateGearTitle != null)
                        {
                            titel = DeviceTitelCenter.dlgGenerateGearTitle(deviceTitel.port.Wert, addr, n);
                        }
                        else
                        {
                            titel = Common.Resource.GetString("IDS_Ballast");
                            titel += " " + (Common.DaliHelper.PortToString(deviceTitel.port.Wert)) + addr.ToString();
                            if (n > 0)
                                titel += " " + n.ToString();
                        }

                        break;

                    #endregion

                    case TypeDeviceTitelClass.InputChannel:

                        #region DeviceTitelClass.InputChannel

                        // An input channel needs a Valid, non-zero device type, since its text
                        // comes from the plug-and-play type; otherwise the record stays without a
                        // title and false is returned.
                        if (deviceTitel.deviceType.Valid == false)
                            return false;

                        if (deviceTitel.deviceType.Wert == 0)
                            return false;
                        
                        // Title is type text, port text plus shown address, a dash and the
                        // channel; channel 2 at shown address 6 gives "<type> <port>6-2", then
                        // "<type> <port>6-2 1" on collision.
                        titel = DaliInputDevice.InputDeviceHelper.GetPlugPlayTypeText(deviceTitel.deviceType)
                            + " " + (Common.DaliHelper.PortToString(deviceTitel.port.Wert)) + addr.ToString()
                            + "-" + deviceTitel.channel.Wert.ToString();
                        if (n > 0)
                            titel += " " + n.ToString();
                        break;

                    #endregion

                    // Couplers, sub-couplers and any other class are not titled here; those
                    // records receive their titles through AutoTitel instead.
                    default:
                        return false;
                }

                // The record itself is excluded from the check, so re-titling a record that
                // already carries the candidate text does not count as a collision.
                if (ExistTitel(deviceTitel.deviceTitelClass, titel, deviceTitel) == false)
                {
                    deviceTitel.titel.ValidText = titel;
                    return true;
                }
                n++;
            }
        }

        /// <summary>
        /// Case-insensitive, class-scoped test for a title in use; a null container or null title
        /// reports false. excludeDeviceTitel is compared by reference.
        /// </summary>
        public bool ExistTitel(TypeDeviceTitelClass deviceTitelClass, string titel, DeviceTitel excludeDeviceTitel)
        {
            if (container != null && titel != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item != excludeDeviceTitel)
                    {
                        if (item.deviceTitelClass == deviceTitelClass)
                        {
                            if (string.Compare(item.titel.Text, titel, true) == 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Ausrechnen wird die nächste freie Kurzadresse.
        /// Retrun 255: Es ist keine mehr frei.
        /// </summary>
        /// <param name="daliUnitSerialNumber">The serial number of the unit.</param>
        /// <param name="deviceTitelClass">Device class (e.g. ControlGear)</param>
        /// <param name="port">The port.</param>
        /// <returns>Die freie Kurzadresse. 255 = nicht verfuegpar.</returns>
        public byte GetNextFreeShortAddress(string daliUnitSerialNumber, TypeDeviceTitelClass deviceTitelClass, byte port)
        {
            // One flag per short address 0..63 for records of the given class on the given port;
            // stored addresses of 64 or more are ignored. Port and address validity are not
            // checked, so the stored Wert counts even when not Valid.
            bool[] shortAddresses = new bool[64];
            if (container != null)
            {
                foreach(DeviceTitel item in container)
                {
                    if(item.deviceTitelClass == deviceTitelClass && item.port.Wert == port)
                    {
                        if(item.shortAddress.Wert < 64)
                        {
                            shortAddresses[item.shortAddress.Wert] = true;
                        }
                    }
                }
            }

            // Returns the lowest unused address: with 0, 1 and 3 taken the result is 2; with all
            // 64 taken it is 255.
            for (byte k = 0; k < 64; k++)
            {
                if (shortAddresses[k] == false)
                    return k;
            }
            return 255;
        }

        /// <summary>
        /// Make new DeviceTitel.
        /// </summary>
        /// <param name="typeDeviceTitelClass"></param>
        /// <param name="newTitel"></param>
        public DeviceTitel MakeNew(
            TypeDeviceTitelClass typeDeviceTitelClass,
            string newTitel)
        {
            // The title is the given text or, when null or empty, the record's TitelBase.
            // AutoTitel runs before Add so the record is not yet in the container while its title
            // is chosen.
            DeviceTitel deviceTitel = new DeviceTitel(typeDeviceTitelClass);

            string titel;
            if (newTitel != null && newTitel.Length > 0)
                titel = newTitel;
            else
                titel = deviceTitel.TitelBase;

            AutoTitel(deviceTitel, titel, true, false);
            Add(deviceTitel);
            return deviceTitel;
        }

        /// <summary>
        /// Setzt den Titel des DeviceTitel auf einem neuen Wert.
        /// Dabei wir sortiert und falls es den Titel schon gibt, entsprechend gekuerzt.
        /// </summary>
        /// <param name="deviceTitel">Das DeviceTitel</param>
        /// <param name="newTitel">Der neue Titel</param>
        public bool SetTitel(
            DeviceTitel deviceTitel,
            string newTitel)
        {
            // Same behaviour as ChangeTitel; both names lead to one code path.
            return ChangeTitel(deviceTitel, newTitel);
        }

        /// <summary>
        /// Aendert den Titel des DeviceTitel.
        /// Dabei wir sortiert und falls es den Titel schon gibt, entsprechend gekuerzt.
        /// </summary>
        /// <param name="deviceTitel">Das DeviceTitel</param>
        /// <param name="newTitel">Der neue Titel</param>
        public bool ChangeTitel(
            DeviceTitel deviceTitel,
            string newTitel)
        {
            if (deviceTitel != null)
            {
                // DlgCompareTitel tells AutoTitel what counts as a clash: same class and same text
                // ignoring case. A null record returns false without calling AutoTitel.
                return AutoTitel(deviceTitel, newTitel, DlgCompareTitel);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Titel vergleichen
        /// </summary>
        /// <param name="e1">Element 1</param>
        /// <param name="e2">Element 2</param>
        public bool DlgCompareTitel(Common.Element e1, Common.Element e2)
        {
            // Anything that is not a DeviceTitel, or has a null Titel, is never equal. Records of
            // different classes may share a title.
            DeviceTitel d1 = e1 as DeviceTitel;
            DeviceTitel d2 = e2 as DeviceTitel;

            if (d1 != null && d2 != null)
            {
                if (d1.Titel != null && d2.Titel != null)
                {
                    if (d1.deviceTitelClass == d2.deviceTitelClass)
                    {
                        if (string.Compare(d1.Titel.Text, d2.Titel.Text, true) == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks the container by index and returns the first record for which DeviceTitel.Compare
        /// reports a match, or null; elements of other types are skipped.
        /// </summary>
        public DeviceTitel GetComparableItemTo(DeviceTitel deviceTitel)
        {
            for (int i = 0; i < Count; i++)
            {
                DeviceTitel dt = GetElement(i) as DeviceTitel;
                if (dt != null)
                {
                    if (dt.Compare(deviceTitel))
                    {
                        return dt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Prueft ob schon eines Daten mit Identifizierung vorhanden sind.
        /// </summary>
        /// <param name="deviceTitelClass">Device class (e.g. ControlGear)</param>
        public bool IdentificationDataExisting(TypeDeviceTitelClass deviceTitelClass)
        {
            // Only the serial number's validity is tested; a record with a Valid GTIN but no
            // serial does not count as identified.
            if (container != null)
            {
                foreach (DeviceTitel item in container)
                {
                    if (item.deviceTitelClass == deviceTitelClass)
                    {
                        if (item.xSerialNumber.Valid)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sets all items to not existing (exsit=false).
        /// </summary>
        public void SetAllToNotExist()
        {
            // Unlike ClearContainer this resets the existing flag of every record regardless of
            // class.
            for (int i = 0; i < Count; i++)
            {
                DeviceTitel dt = GetElement(i) as DeviceTitel;
                if (dt != null)
                {
                    dt.existing.ValidWert = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Factory for child elements while the container is rebuilt: only the name "DeviceTitel"
        /// creates a record, any other name gives null and adds nothing. With makeGuid the new
        /// record gets a fresh GUID text; the element is added to this container before it is
        /// returned.
        /// </summary>
        public override Common.Element GetContainerElement(
            string xmlName,
            bool autoTitel,
            bool makeGuid)
        {
            Common.Element element = null;

            switch (xmlName)
            {
                case "DeviceTitel":
                    element = new DeviceTitel();
                    break;
            }

            if (element != null)
            {
                if (makeGuid)
                {
                    System.Guid guid = System.Guid.NewGuid();
                    element.guid.ValidText = guid.ToString();
                }
                Add(element);
            }
            return element;
        }

        #region DeviceTitelControlGear

        /// <summary>
        /// DeviceTitelControlGear-EventHandler
        /// </summary>
        private event DeviceTitelAddControlGearEventHandler m_OnDeviceTitelAddControlGear;

        /// <summary>
        /// Forwards subscriptions to the private event, which UpdateControlGear raises only when it
        /// attached or moved a title.
        /// </summary>
        public event DeviceTitelAddControlGearEventHandler OnDeviceTitelAddControlGear
        {
            add
            {
                m_OnDeviceTitelAddControlGear += value;
            }
            remove
            {
                m_OnDeviceTitelAddControlGear -= value;
            }
        }

        /// <summary>
        /// Aktualisieren der daten des ControlGear.
        /// </summary>
        /// <param name="controlGear"></param>
        public void UpdateControlGear(
            DaliControlGear.ControlGear controlGear)
        {
            // Reconciles the title record of one scanned control gear. A record found by GTIN and
            // serial number takes priority; otherwise records at the gear's port and short address
            // are searched. The gear's chosen record is attached as its child and marked existing.
            DeviceTitel deviceTitel = null;
            DeviceTitel deviceTitel2 = null;
            bool canIdent = false;
            bool changed = false;

            if (controlGear == null)
                return;

            // The gear counts as identifiable only when both GTIN and serial number are present
            // and Valid; only then is the identification lookup tried.
            Common.StringObject so_xGtin = controlGear.GetDataItemStringObject(new Common.DataItemDiscriptor("xGtin"));
            Common.StringObject so_xSerialNumber = controlGear.GetDataItemStringObject(new Common.DataItemDiscriptor("xSerialNumber"));

            int n = 0;

            if (so_xGtin != null && so_xSerialNumber != null)
            {
                if (so_xGtin.status == Common.TypeStringObjcetState.Valid
                    && so_xSerialNumber.status == Common.TypeStringObjcetState.Valid)
                {
                    canIdent = true;
                    deviceTitel2 = GetDevice(so_xGtin.text, so_xSerialNumber.text, 0);
                }
            }

            if (deviceTitel2 != null)
            {
                #region gefunden per Identifying Data

                // The identified record belongs elsewhere: the gear's current record is destroyed
                // if it can be cleaned up, otherwise just detached, so the gear never holds two
                // titles.
                DeviceTitel deviceTitelCurent = controlGear.GetElementByXmlName("DeviceTitel") as DeviceTitel;
                if (deviceTitelCurent != deviceTitel2)
                {
                    if (deviceTitelCurent != null)
                    {
                        if (deviceTitelCurent.CanBeCleanedUp())
                        {
                            deviceTitelCurent.Destroy();
                        }
                        else
                        {
                            controlGear.Delete(deviceTitelCurent);
                        }
                    }
                    // The previous owner loses the record and is updated again on its own data so
                    // that it can obtain another title by address or by generation.
                    DaliControlGear.ControlGear controlGearOlder = deviceTitel2.UserGetElementByXmlName("ControlGear") as DaliControlGear.ControlGear;
                    if (controlGearOlder != null)
                    {
                        controlGearOlder.Delete(deviceTitel2);
                        controlGearOlder.SendChangeMessage("titel");
                        UpdateControlGear(controlGearOlder);
                    }
                    controlGear.Add(deviceTitel2);
                    controlGear.SendChangeMessage("titel");

                    deviceTitel2.existing.ValidWert = true;
                    changed = true;
                }

                // The identified record follows the gear's current port and short address, since
                // the gear may have been readdressed since the record was stored.
                bool changePortAddr = false;
                if (deviceTitel2.port.Wert != controlGear.port.Wert)
                {
                    deviceTitel2.port.ValidWert = controlGear.port.Wert;
                    changePortAddr = true;
                }

                if (deviceTitel2.shortAddress.Wert != controlGear.shortAddress.Wert)
                {
                    deviceTitel2.shortAddress.ValidWert = controlGear.shortAddress.Wert;
                    changePortAddr = true;
                }

                // Other records found at the new address are dealt with: removable ones are
                // deleted, the rest lose their existing flag. n rises only in the second case
                // because a deletion lets the next match slide into the same index.
                if (changePortAddr)
                {
                    n = 0;
                    while (true)
                    {
                        deviceTitel = GetDevice(
                            TypeDeviceTitelClass.ControlGear,
                            controlGear.port.Wert,
                            controlGear.shortAddress.Wert,
                            n);
                        if (deviceTitel != null)
                        {
                            if (deviceTitel.CanBeCleanedUp())
                            {
                                Delete(deviceTitel);
                            }
                            else
                            {
                                deviceTitel.existing.ValidWert = false;
                                n++;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                // Needed after the loop above, which also finds this record itself now that it
                // carries the same address, and may have cleared its flag.
                deviceTitel2.existing.ValidWert = true;

                #endregion
            }
            else
            {
                // Address path: n++ walks every record at this address. The first one without any
                // identification data is claimed; records with identification belong to some other
                // physical gear and are marked not existing.
                while (true)
                {
                    deviceTitel = GetDevice(
                        TypeDeviceTitelClass.ControlGear,
                        controlGear.port.Wert,
                        controlGear.shortAddress.Wert,
                        n++);
                    if (deviceTitel == null)
                    {
                        // No free record at this address: one is generated only if the
                        // generateAutoTitel option is set or the gear is identifiable. If
                        // generation fails the method returns without raising the event.
                        if (Common.Options.GetOptionBool("generateAutoTitel") || canIdent)
                        {
                            deviceTitel = new DeviceTitel(
                                TypeDeviceTitelClass.ControlGear,
                                controlGear.port.Wert,
                                controlGear.shortAddress.Wert);
                            if (GenerateAutoTitel(deviceTitel))
                            {
                                deviceTitel.existing.ValidWert = true;
                                Add(deviceTitel);
                                controlGear.Add(deviceTitel);
                                controlGear.SendChangeMessage("titel");
                                changed = true;
                                break;
                            }
                        }
                        return;
                    }
                    if (deviceTitel.xGtin.Valid == false
                        && deviceTitel.xSerialNumber.Valid == false)
                    {
                        controlGear.Add(deviceTitel);
                        deviceTitel.existing.ValidWert = true;
                        changed = true;
                        break;
                    }
                    deviceTitel.existing.ValidWert = false;
                }

                // An identifiable gear whose claimed record had no identification can get a title
                // prefix from DeviceTitelCenter; the GTIN and serial are then stored so the
                // identification path finds this record next time.
                if (canIdent)
                {
                    if (deviceTitel.xGtin.Valid == false
                        || deviceTitel.xSerialNumber.Valid == false)
                    {
                        //NicePrefix Gruppe-1
                        string nicePrefix = DeviceTitelCenter.SearchDeviceTitel(so_xGtin.text, so_xSerialNumber.text);
                        if (nicePrefix != null)
                        {
                            AutoTitel(deviceTitel, nicePrefix);
                        }
                    }
                    deviceTitel.xGtin.ValidText = so_xGtin.text;
                    deviceTitel.xSerialNumber.ValidText = so_xSerialNumber.text;
                }
            }

            // The event fires only when a record was newly attached; updating the address of a
            // record already on this gear does not raise it.
            if (changed)
            {
                if (m_OnDeviceTitelAddControlGear != null)
                {
                    m_OnDeviceTitelAddControlGear(controlGear);
                }
            }
        }

        /// <summary>
        /// Assigns a user title to a gear. The cases are: the title is already this gear's, the
        /// text is unused, or the text belongs to another record that must be moved here.
        /// </summary>
        public bool SetTitel(DaliControlGear.ControlGear controlGear, string titel)
        {
            DaliControlGear.ControlGear oldGear = null;

            if (controlGear == null)
                return false;

            if (titel == null || titel.Length == 0)
                return false;

            DeviceTitel titelCurent_new = GetDevice(TypeDeviceTitelClass.ControlGear, titel, 0);
            DeviceTitel titelCurent_old = controlGear.GetElementByXmlName("DeviceTitel") as DeviceTitel;

            // The title already belongs to this gear; since lookup ignores case, only a change in
            // case such as "lamp" to "Lamp" is written.
            if (titelCurent_new != null && titelCurent_new == titelCurent_old)
            {
                if (titel != titelCurent_old.titel.Text)
                {
                    titelCurent_old.titel.ValidText = titel;
                }
                return true;
            }

            // Unused text: the current record is renamed in place, keeping its identification data
            // and links.
            if (titelCurent_new == null && titelCurent_old != null)
            {
                titelCurent_old.titel.ValidText = titel;
                return true;
            }

            // The gear switches records: the old one is detached, its description cleared, and it
            // is destroyed if CanBeCleanedUp allows.
            if (titelCurent_old != null)
            {
                controlGear.Delete(titelCurent_old);
                titelCurent_old.ClearDescription();

                if(titelCurent_old.CanBeCleanedUp())
                {
                    titelCurent_old.Destroy();
                }
            }

            // Either a record is created for the text or the existing one is taken away from the
            // gear that held it, remembered in oldGear.
            if (titelCurent_new == null)
            {
                titelCurent_new = GetMakeDeviceTitel(TypeDeviceTitelClass.ControlGear, titel);
            }
            else
            {
                oldGear = titelCurent_new.UserGetElementByXmlName("ControlGear", 0) as DaliControlGear.ControlGear;
                if (oldGear != null)
                {
                    oldGear.Delete(titelCurent_new);
                }
            }

            if (titelCurent_new == null)
            {
                return false;
            }

            // The record takes the gear's address and identification; a missing data item clears
            // the stored value so stale data from the previous gear does not remain.
            titelCurent_new.existing.ValidWert = true;
            titelCurent_new.port.ValidWert = controlGear.port.Wert;
            titelCurent_new.shortAddress.ValidWert = controlGear.shortAddress.Wert;

            string string_xGtin = controlGear.GetDataItemString("xGtin");
            if (string_xGtin != null)
            {
                titelCurent_new.xGtin.ValidText = string_xGtin;
            }
            else
            {
                titelCurent_new.xGtin.Clear();
            }
            string string_xSerialNumber = controlGear.GetDataItemString("xSerialNumber");
            if (string_xSerialNumber != null)
            {
                titelCurent_new.xSerialNumber.ValidText = string_xSerialNumber;
            }
            else
            {
                titelCurent_new.xSerialNumber.Clear();
            }

            controlGear.Add(titelCurent_new);
            titelCurent_new.SendChangeMessage("titel");

            // The former owner is updated only after this record carries the new gear's address
            // and identification, so that update looks for a title of its own.
            if (oldGear != null)
            {
                UpdateControlGear(oldGear);
            }
            return true;
        }

        #endregion

        #region DeviceTitelInputChannel

        /// <summary>
        /// DeviceTitelInputChannel-EventHandler
        /// </summary>
        private event DeviceTitelAddInputChannelEventHandler m_OnDeviceTitelAddInputChannel;

        /// <summary>
        /// Forwards subscriptions to the private event that the single-channel
        /// UpdateInputDeviceChannel raises after attaching a new channel record.
        /// </summary>
        public event DeviceTitelAddInputChannelEventHandler OnDeviceTitelAddInputChannel
        {
            add
            {
                m_OnDeviceTitelAddInputChannel += value;
            }
            remove
            {
                m_OnDeviceTitelAddInputChannel -= value;
            }
        }

        /// <summary>
        /// Switch for the single-argument UpdateInputDeviceChannel; when false that method returns
        /// at once.
        /// </summary>
        public bool flagSetInputDeviceChannelTitelByPlugPlayType = true;

        /// <summary>
        /// Holds the data item names passed as the filter for the input device listener.
        /// </summary>
        Common.StringContainer inputDeviceChangeMessageFilter = new Common.StringContainer();

        /// <summary>
        /// Initialisiert das DaliUnit im bezug auf InputDevice.
        /// z.B: Aktivirt ein MessageReceiver.
        /// </summary>
        /// <param name="daliUnit"></param>
        public void InitInputDevice(DaliUnit_BaseExtended daliUnit)
        {
            // Registers InputDeviceDirectChangeMessage on the unit's input device container with
            // the panel GTIN and serial names as filter; each call adds both names to the filter
            // again.
            if (daliUnit != null)
            {
                // Melde alle daten die gefaktuelt.
                inputDeviceChangeMessageFilter.Add("panelGtin");
                inputDeviceChangeMessageFilter.Add("panelSerialNumber");

                daliUnit.inputDeviceContainer.AddDirectMessageListener(
                    InputDeviceDirectChangeMessage,
                    Common.TypeMessageFilter.OnlyChangeMessageFilterPositiv,
                    inputDeviceChangeMessageFilter);
            }
        }

        /// <summary>
        /// ChangeMessage Lisenter
        /// </summary>
        /// <param name="message"></param>
        public void InputDeviceDirectChangeMessage(Common.ChangeMessage message)
        {
            // Only ChangeValue messages about the panel GTIN or serial are handled; the changed
            // element must be a MemoryBank whose owning InputDevice can be found, otherwise
            // nothing happens.
            if (message != null)
            {
                if (message.type == Common.TypeMessage.ChangeValue)
                {
                    switch (message.name)
                    {
                        case "panelGtin":
                        case "panelSerialNumber":
                            {
                                MemoryBank memoryBank = message.element as MemoryBank;
                                if (memoryBank != null)
                                {
                                    DaliInputDevice.InputDevice inputDevice =
                                        memoryBank.UserGetElementByXmlName("InputDevice") as DaliInputDevice.InputDevice;
                                    if (inputDevice != null)
                                    {
                                        UpdateInputDeviceMemoryBank2(inputDevice, memoryBank);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }
  
        /// <summary>
        /// Gives an input device its coupler record, found or created from GTIN and serial in its
        /// memory bank, then updates every channel with that coupler. All three data items and the
        /// channel size must be Valid, otherwise nothing changes.
        /// </summary>
        public void UpdateInputDevice(DaliInputDevice.InputDevice inputDevice)
        {
            DeviceTitel deviceTitel = null;
            DeviceTitel deviceTitelCoupler = null;
            if (inputDevice == null)
                return;

            Common.StringObject so_gtin = inputDevice.memoryBank.GetDataItemStringObject(new Common.DataItemDiscriptor("gtin"));
            Common.StringObject so_serialNumber = inputDevice.memoryBank.GetDataItemStringObject(new Common.DataItemDiscriptor("serialNumber"));
            Common.StringObject so_deviceIndex = inputDevice.memoryBank.GetDataItemStringObject(new Common.DataItemDiscriptor("deviceIndex"));
            byte deviceIndex = Common.StringUtil.StringToByte(so_deviceIndex.text);

            if (so_gtin == null || so_serialNumber == null || so_deviceIndex == null)
                return;

            if (so_gtin.status != Common.TypeStringObjcetState.Valid)
                return;

            if (so_serialNumber.status != Common.TypeStringObjcetState.Valid)
                return;

            if (so_deviceIndex.status != Common.TypeStringObjcetState.Valid)
                return;

            if (inputDevice.channelSize.Valid == false)
                return;

            deviceTitelCoupler = GetDevice(
                TypeDeviceTitelClass.InputCoupler, 
                so_gtin.text, 
                so_serialNumber.text,
                0);
            // A known coupler replaces whatever record the device held, destroying the old one
            // when possible and detaching it otherwise.
            if (deviceTitelCoupler != null)
            {
                DeviceTitel deviceTitelCurent = inputDevice.GetElementByXmlName("DeviceTitel") as DeviceTitel;
                if (deviceTitelCurent != deviceTitelCoupler)
                {
                    if (deviceTitelCurent != null)
                    {
                        if (deviceTitelCurent.CanBeCleanedUp())
                        {
                            deviceTitelCurent.Destroy();
                        }
                        else
                        {
                            inputDevice.Delete(deviceTitelCurent);
                        }
                    }
                    deviceTitelCurent = deviceTitelCoupler;
                    inputDevice.Add(deviceTitelCurent);
                    inputDevice.SendChangeMessage("titel");
                }
            }
            else
            {
                // A new coupler's existing flag is cleared rather than set. Its title base comes
                // from the device data provider by GTIN, falling back to "Coupler".
                deviceTitelCoupler = new DeviceTitel(TypeDeviceTitelClass.InputCoupler);
                deviceTitelCoupler.xGtin.ValidText = so_gtin.text;
                deviceTitelCoupler.xSerialNumber.ValidText = so_serialNumber.text;
                deviceTitelCoupler.existing.Clear();

                string titelBase = DeviceDataProviderCenter.deviceDataProvider.GetInfoAsString(
                    "titelBase", so_gtin.text);
                if (titelBase == null)
                    titelBase = "Coupler";

                AutoTitel(deviceTitelCoupler, titelBase, false, true);
                Add(deviceTitelCoupler);

                inputDevice.Add(deviceTitelCoupler);
                deviceTitelCoupler.SendChangeMessage("titel");
            }
            foreach (DaliInputDevice.InputChannel inputChannel in inputDevice.inputChannelContainer)
            {
                UpdateInputDeviceChannel(inputChannel, deviceTitelCoupler);
            }
        }

        /// <summary>
        /// Links one channel's record to the coupler. A channel without a record first searches by
        /// identification, device index and channel number before creating one; a channel with a
        /// record only gets missing identification copied from the coupler.
        /// </summary>
        public void UpdateInputDeviceChannel(
            DaliInputDevice.InputChannel inputChannel,
            DeviceTitel deviceTitelCoupler)
        {
            if (inputChannel == null
                || inputChannel.inputDevice == null
                || deviceTitelCoupler == null)
                return;

            if (inputChannel.DeviceTitel == null)
            {
                Common.StringObject so_deviceIndex =
                    inputChannel.inputDevice.GetDataItemStringObject(new Common.DataItemDiscriptor("deviceIndex"));
                // The device index read from the input device must be Valid; it separates logical
                // devices that share the coupler's GTIN and serial.
                if (so_deviceIndex.status != Common.TypeStringObjcetState.Valid)
                    return;

                byte deviceIndex = Common.StringUtil.StringToByte(so_deviceIndex.text);

                DeviceTitel deviceTitelChannel = GetDevice(
                    TypeDeviceTitelClass.InputChannel,
                    deviceTitelCoupler.xGtin.Text,
                    deviceTitelCoupler.xSerialNumber.Text,
                    deviceIndex,
                    inputChannel.channel.Wert,
                    0);
                if (deviceTitelChannel == null)
                {
                    string titelBase = DeviceDataProviderCenter.deviceDataProvider.GetInfoAsString(
                                "titelBase",
                                deviceTitelCoupler.xGtin.Text,
                                deviceIndex,
                                inputChannel.channel.Wert);
                    // Without a title base from the provider and without a Valid plug-and-play
                    // type no text could be built, so no record is created.
                    if (titelBase == null)
                    {
                        if (inputChannel.plugPlayType.Valid == false)
                            return;
                    }

                    deviceTitelChannel = new DeviceTitel(TypeDeviceTitelClass.InputChannel);

                    deviceTitelChannel.xGtin.SetValidString = deviceTitelCoupler.xGtin;
                    deviceTitelChannel.xSerialNumber.SetValidString = deviceTitelCoupler.xSerialNumber;

                    deviceTitelChannel.deviceIndex.ValidWert = deviceIndex;
                    deviceTitelChannel.port.SetValidByte = inputChannel.inputDevice.port;
                    deviceTitelChannel.shortAddress.SetValidByte = inputChannel.inputDevice.shortAddress;
                    deviceTitelChannel.channel.SetValidByte = inputChannel.channel;
                    deviceTitelChannel.deviceType.SetValidByte = inputChannel.plugPlayType;
                    deviceTitelChannel.existing.ValidWert = true;

                    // The coupler record becomes a child of the channel record, tying the channel
                    // title to its physical coupler.
                    deviceTitelChannel.Add(deviceTitelCoupler);

                    if (titelBase != null)
                    {
                        AutoTitel(deviceTitelChannel, titelBase, false, false);
                    }
                    else
                    {
                        // GenerateAutoTitel needs a non-zero device type; if it fails the record
                        // is still added and attached, only without a title.
                        GenerateAutoTitel(deviceTitelChannel);
                    }
                    
                    Add(deviceTitelChannel);
                    inputChannel.Add(deviceTitelChannel);
                    deviceTitelChannel.SendChangeMessage("titel");
                }
                else
                {
                    // A record found by identification is attached only where missing, so repeated
                    // updates do not add it twice.
                    if (inputChannel.Contains(deviceTitelChannel) == false)
                        inputChannel.Add(deviceTitelChannel);
                    if (deviceTitelChannel.Contains(deviceTitelCoupler) == false)
                        deviceTitelChannel.Add(deviceTitelCoupler);
                    deviceTitelChannel.existing.ValidWert = true;
                }
            }
            else
            {
                DeviceTitel deviceTitelChannel = inputChannel.DeviceTitel;

                if (deviceTitelChannel.xGtin.Valid == false)
                {
                    deviceTitelChannel.xGtin.SetValidString = deviceTitelCoupler.xGtin;
                }
                if (deviceTitelChannel.xSerialNumber.Valid == false)
                {
                    deviceTitelChannel.xSerialNumber.SetValidString = deviceTitelCoupler.xSerialNumber;
                }
                if (deviceTitelChannel.deviceIndex.Valid == false)
                {
                    deviceTitelChannel.deviceIndex.SetValidByte = deviceTitelCoupler.deviceIndex;
                }

                if (deviceTitelChannel.Contains(deviceTitelCoupler) == false)
                {
                    deviceTitelChannel.Add(deviceTitelCoupler);
                    deviceTitelChannel.SendChangeMessage("titel");
                }
            }
        }

        /// <summary>
        /// Aktualisieren der Daten des InputChannel.
        /// </summary>
        /// <param name="inputChannel"></param>
        public void UpdateInputDeviceChannel(DaliInputDevice.InputChannel inputChannel)
        {
            // Ensures one record per channel from its plug-and-play type. Nothing happens when the
            // flag is off, the device is missing, or the type is invalid or zero.
            if (flagSetInputDeviceChannelTitelByPlugPlayType == false)
                return;

            if (inputChannel == null || inputChannel.inputDevice == null)
                return;

            if (inputChannel == null || inputChannel.plugPlayType.Valid == false)
                return;

            if (inputChannel.plugPlayType.Wert == 0)
                return;

            // A channel that already has a record only gets its device type refreshed; when the
            // stored type already equals the channel's, the method returns at once.
            DeviceTitel deviceChannel = inputChannel.DeviceTitel;
            if (deviceChannel != null)
            {
                if (deviceChannel.deviceType.Valid)
                {
                    if (deviceChannel.deviceType.Wert == inputChannel.plugPlayType.Wert)
                    {
                        return;
                    }
                }
                deviceChannel.deviceType.ValidWert = inputChannel.plugPlayType.Wert;
                deviceChannel.existing.ValidWert = true;
            }
            else
            {
                deviceChannel = null;
                bool sPrefix = true;

                int n = 0;
                while (true)
                {
                    // Candidates share port, address, channel and type. The search stops at the
                    // first with description level 2, reused without re-titling; when none
                    // qualifies deviceChannel ends null and a new record is built, so candidates
                    // at other levels are not reused.
                    deviceChannel = GetDevice(
                        TypeDeviceTitelClass.InputChannel,
                        inputChannel.inputDevice.port.Wert,
                        inputChannel.inputDevice.shortAddress.Wert,
                        inputChannel.channel.Wert,
                        inputChannel.plugPlayType.Wert,
                        n);
                    if (deviceChannel == null)
                        break;


                    if (deviceChannel.GetDescriptionLevel() == 2)
                    {
                        sPrefix = false;
                        break;
                    }
                    n++;
                }

                string titelBase = null;

                if (deviceChannel == null)
                {
                    deviceChannel = new DeviceTitel(TypeDeviceTitelClass.InputChannel);

                    deviceChannel.shortAddress.SetValidByte = inputChannel.inputDevice.shortAddress;
                    deviceChannel.port.SetValidByte = inputChannel.inputDevice.port;
                    deviceChannel.deviceType.SetValidByte = inputChannel.plugPlayType;
                    deviceChannel.channel.SetValidByte = inputChannel.channel;
                }

                // When the device has a coupler record, the channel takes its identification and
                // device index and links to it; a sub-coupler adds a title base looked up from
                // both GTINs and the channel.
                DeviceTitel deviceTitelCoupler = DeviceTitel.GetDeviceTitelByDeviceClass(
                    TypeDeviceTitelClass.InputCoupler, inputChannel.inputDevice, 0);
                if (deviceTitelCoupler != null)
                {
                    deviceChannel.xGtin.SetValidString = deviceTitelCoupler.xGtin;
                    deviceChannel.xSerialNumber.SetValidString = deviceTitelCoupler.xSerialNumber;
                    deviceChannel.deviceIndex.SetValidByte = deviceTitelCoupler.deviceIndex;
                    deviceChannel.Add(deviceTitelCoupler);

                    DeviceTitel deviceTitelSubCoupler = DeviceTitel.GetDeviceTitelByDeviceClass(
                        TypeDeviceTitelClass.InputSubCoupler, inputChannel.inputDevice, 0);
                    if (deviceTitelSubCoupler != null)
                    {
                        titelBase = DeviceDataProviderCenter.deviceDataProvider.GetInfoAsString(
                            "titelBase", deviceTitelCoupler.xGtin.Text, deviceTitelSubCoupler.xGtin.Text, inputChannel.channel.Wert);
                        deviceChannel.Add(deviceTitelSubCoupler);
                    }
                    else
                    {
                        // Without a sub-coupler the title base is looked up from the coupler GTIN,
                        // the device's device index and the channel.
                        Common.StringObject so_deviceIndex =
                            inputChannel.inputDevice.GetDataItemStringObject(new Common.DataItemDiscriptor("deviceIndex"));
                        if (so_deviceIndex.status == Common.TypeStringObjcetState.Valid)
                        {
                            byte deviceIndex = Common.StringUtil.StringToByte(so_deviceIndex.text);
                            titelBase = DeviceDataProviderCenter.deviceDataProvider.GetInfoAsString(
                                "titelBase", deviceTitelCoupler.xGtin.Text, deviceIndex, inputChannel.channel.Wert);
                        }
                    }

                }

                // Only a new record or one not at description level 2 gets a title; the provider's
                // base is preferred over a generated title.
                if (sPrefix)
                {
                    if (titelBase != null)
                    {
                        AutoTitel(deviceChannel, titelBase, false, false);
                    }
                    else
                    {
                        GenerateAutoTitel(deviceChannel);
                    }
                }

                Add(deviceChannel);
                inputChannel.Add(deviceChannel);
                deviceChannel.SendChangeMessage("titel");
                deviceChannel.existing.ValidWert = true;

                // In this branch the event fires for every channel that got a record, reused or
                // new.
                if (m_OnDeviceTitelAddInputChannel != null)
                {
                    m_OnDeviceTitelAddInputChannel(inputChannel);
                }
            }
        }

        /// <summary>
        /// Attaches the panel (sub-coupler) record named by memory bank 2's panel GTIN and serial
        /// to the input device and to each channel record. If the device already holds that same
        /// record nothing is done.
        /// </summary>
        public void UpdateInputDeviceMemoryBank2(DaliInputDevice.InputDevice inputDevice, MemoryBank memoryBank2)
        {
            DeviceTitel deviceTitel = null;
            DeviceTitel deviceTitelSubCoupler = null;

            if (inputDevice != null && memoryBank2 != null)
            {
                Common.StringObject so_gtin = memoryBank2.GetDataItemStringObject(new Common.DataItemDiscriptor("panelGtin"));
                Common.StringObject so_serialNumber = memoryBank2.GetDataItemStringObject(new Common.DataItemDiscriptor("panelSerialNumber"));

                if (so_gtin != null && so_serialNumber != null
                    && so_gtin.status == Common.TypeStringObjcetState.Valid
                    && so_serialNumber.status == Common.TypeStringObjcetState.Valid)
                {
                    deviceTitel = GetDevice(
                        TypeDeviceTitelClass.InputSubCoupler,
                        so_gtin.text,
                        so_serialNumber.text,
                        0);
                    if (deviceTitel != null)
                    {
                        deviceTitelSubCoupler = DeviceTitel.GetDeviceTitelByDeviceClass(
                            TypeDeviceTitelClass.InputSubCoupler, inputDevice, 0);
                        // A different sub-coupler was attached: it is removed from the device and
                        // from every channel record before the known one takes its place.
                        if (deviceTitelSubCoupler != deviceTitel)
                        {
                            if (deviceTitelSubCoupler != null)
                            {
                                inputDevice.Delete(deviceTitelSubCoupler);

                                foreach (DaliInputDevice.InputChannel item_ic in inputDevice.inputChannelContainer)
                                {
                                    DeviceTitel dti = item_ic.DeviceTitel;
                                    if (dti != null)
                                    {
                                        dti.Delete(deviceTitelSubCoupler);
                                    }
                                }
                            }
                            deviceTitelSubCoupler = deviceTitel;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // A new sub-coupler is titled from "Panel" or, when a coupler record is
                        // found, from the provider text for coupler and panel GTIN.
                        deviceTitelSubCoupler = new DeviceTitel(TypeDeviceTitelClass.InputSubCoupler);
                        deviceTitelSubCoupler.xGtin.ValidText = so_gtin.text;
                        deviceTitelSubCoupler.xSerialNumber.ValidText = so_serialNumber.text;

                        DeviceTitel deviceTitelCoupler = DeviceTitel.GetDeviceTitelByDeviceClass(
                            TypeDeviceTitelClass.InputCoupler, this, 0);

                        string titelBase = "Panel";

                        if (deviceTitelCoupler != null)
                        {
                            titelBase = DeviceDataProviderCenter.deviceDataProvider.GetInfoAsString(
                                "titelBase", deviceTitelCoupler.xGtin.Text, so_gtin.text);
                        }

                        AutoTitel(deviceTitelSubCoupler, titelBase, true, false);
                        Add(deviceTitelSubCoupler);
                    }

                    inputDevice.Add(deviceTitelSubCoupler);
                    inputDevice.SendChangeMessage("titel");

                    // Every channel that already has a record links the sub-coupler too and
                    // announces the change; channels without a record are skipped.
                    foreach (DaliInputDevice.InputChannel ic in inputDevice.inputChannelContainer)
                    {
                        DeviceTitel deviceTitelChannel = ic.DeviceTitel;
                        if (deviceTitelChannel != null)
                        {
                            deviceTitelChannel.Add(deviceTitelSubCoupler);
                            ic.SendChangeMessage("titel");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the three-argument form with autoCleanUp false, so the previous record is never
        /// destroyed here.
        /// </summary>
        public bool SetTitel(
            DaliInputDevice.InputChannel inputChannel,
            string titel)
        {
            return SetTitel(inputChannel, titel, false);
        }

        /// <summary>
        /// Assigns a user title to an input channel. A title already on this channel returns true
        /// without rewriting its text, even when only its case differs.
        /// </summary>
        public bool SetTitel(
            DaliInputDevice.InputChannel inputChannel,
            string titel, bool autoCleanUp)
        {
            if (inputChannel == null)
                return false;

            if (titel == null || titel.Length == 0)
                return false;

            DeviceTitel titelChannel_new = GetDevice(TypeDeviceTitelClass.InputChannel, titel, 0);
            DeviceTitel titelChannel_old = inputChannel.GetElementByXmlName("DeviceTitel") as DeviceTitel;

            if (titelChannel_new != null && titelChannel_new == titelChannel_old)
            {
                return true;
            }

            // Unused text renames the channel's current record in place.
            if (titelChannel_new == null && titelChannel_old != null)
            {
                titelChannel_old.titel.ValidText = titel;
                return true;
            }

            // The old record is detached and its description cleared; with autoCleanUp, a true
            // CheckForDestroy_AsInputChannel result drops the reference, so no change message goes
            // out.
            if (titelChannel_old != null)
            {
                inputChannel.Delete(titelChannel_old);
                titelChannel_old.ClearDescription();

                if (autoCleanUp)
                {
                    if (titelChannel_old.CheckForDestroy_AsInputChannel())
                    {
                        titelChannel_old = null;
                    }
                }
                if(titelChannel_old != null)
                    titelChannel_old.SendChangeMessage("toString");
            }

            if (titelChannel_new != null)
            {
                int n = 0;
                while (true)
                {
                    DaliInputDevice.InputChannel oldInputChannel = titelChannel_new.UserGetElementByXmlName("InputChannel", n) as DaliInputDevice.InputChannel;
                    if (oldInputChannel == null)
                        break;

                    n++;
                }
            }
            else
            {
                // No record carries the text yet: one is created and added.
                titelChannel_new = GetMakeDeviceTitel(TypeDeviceTitelClass.InputChannel, titel);
            }

            if (titelChannel_new == null)
            {
                return false;
            }

            // The record takes the address from the channel's input device plus the channel
            // number; missing GTIN or serial data items clear the stored values.
            titelChannel_new.existing.ValidWert = true;
            titelChannel_new.port.ValidWert = inputChannel.inputDevice.port.Wert;
            titelChannel_new.shortAddress.ValidWert = inputChannel.inputDevice.shortAddress.Wert;
            titelChannel_new.channel.ValidWert = inputChannel.channel.Wert;

            string string_xGtin = inputChannel.GetDataItemString("xGtin");
            string string_xSerialNumber = inputChannel.GetDataItemString("xSerialNumber");

            if (string_xGtin != null)
            {
                titelChannel_new.xGtin.ValidText = string_xGtin;
            }
            else
            {
                titelChannel_new.xGtin.Clear();
            }
            if (string_xSerialNumber != null)
            {
                titelChannel_new.xSerialNumber.ValidText = string_xSerialNumber;
            }
            else
            {
                titelChannel_new.xSerialNumber.Clear();
            }

            inputChannel.Add(titelChannel_new);
            titelChannel_new.SendChangeMessage("titel");

            return true;
        }

        #endregion
    }
}
