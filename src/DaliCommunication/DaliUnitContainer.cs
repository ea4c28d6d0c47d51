using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using Common;
using DaliCommunication.Adapter;
using DaliCommunication.Adapter.Lan;

namespace DaliCommunication
{
    /// <summary>
    /// container for dali interface units
    /// </summary>
    public class DaliUnitContainer : Element
    {
        /// <summary>
        /// or of all DaliUnit- access rights over all interface-units which are on-line
        /// </summary>
        public AccessRight AccessRightMaxActual
        {
            get
            {
                // Any exception while reading a unit is swallowed. The rights collected so far are
                // returned.
                AccessRight allRights = AccessRight.None;
                try
                {
                    // all all online interface units access layer
                    foreach (DaliUnit_Base iterDaliUnit in this.container)
                    {
                        if(iterDaliUnit.IsOnline())
                        {
                            // Bitwise OR: the result holds every right that at least one online
                            // unit has.
                            allRights |= iterDaliUnit.daliUnitProperties.FeatureAccessRight;
                        }
                    }
                }
                catch
                {
                }

                return allRights;
            }
        }


        /// <summary>
        /// or of all DaliUnit- access rights over all interface-units which where once online
        /// </summary>
        private AccessRight AccessRightMaxEver // not used, but ia can be a possible function 
        {
            get
            {
                return AccessRight.None;
            }
        }


        /// <summary>
        /// add-callback
        /// </summary>
        private DaliUnitAddEventHandler cb;
        /// <summary>
        /// delegate for base callback
        /// </summary>
        private event DaliUnitAddEventHandler m_OnDaliUnitAdd
        {
            // activate an callback handler where the delegate did not exists yet
            add
            {
                // Lock-free add. The combined delegate is stored only if cb is unchanged,
                // otherwise it retries, so concurrent subscribers are not lost.
                DaliUnitAddEventHandler temp = cb;
                DaliUnitAddEventHandler comparand;
                do
                {
                    comparand = temp;
                    DaliUnitAddEventHandler value2 = (DaliUnitAddEventHandler)System.Delegate.Combine(comparand, value);
                    temp = System.Threading.Interlocked.CompareExchange<DaliUnitAddEventHandler>(ref cb, value2, comparand);
                }
                while (temp != comparand);
            }

            // reset callback handler
            remove
            {
                // Same compare-and-retry loop for removal.
                DaliUnitAddEventHandler temp = cb;
                DaliUnitAddEventHandler comparand;
                do
                {
                    comparand = temp;
                    DaliUnitAddEventHandler value2 = (DaliUnitAddEventHandler)System.Delegate.Remove(comparand, value);
                    temp = System.Threading.Interlocked.CompareExchange<DaliUnitAddEventHandler>(ref cb, value2, comparand);
                }
                while (temp != comparand);
            }
        }

        /// <summary>
        /// delegate interface for this class
        /// </summary>
        public event DaliUnitAddEventHandler OnDaliUnitAdd
        {
            add
            {
                m_OnDaliUnitAdd += value;
            }
            remove
            {
                m_OnDaliUnitAdd -= value;
            }
        }

        DaliCommunication.Adapter.Adapter_File readAdapterFile = null;
        UdpServer udpServer = null;


        /// <summary>
        /// constructor
        /// </summary>
        public DaliUnitContainer()
        {
            xmlName = "DaliUnitContainer";
            name = "DaliUnitContainer";

            // after every new element added or any other modification
            // after modification generate to string message
            generateToStringMessageWithCountChange = true;
        }


        /// <summary>
        /// terminate all dali interface units
        /// </summary>
        public void Terminate()
        {
            if (container != null)
            {
                // close all adapters
                foreach (DaliUnit_Base iterDaliUnit in container)
                {
                    iterDaliUnit.Terminate();
                    iterDaliUnit.RemoveAdapter();
                }
            }

            // stop LAN udp-client receiver
            if (udpServer != null) udpServer.Stop();
        }

        /// <summary>
        /// add an element to list which lead to message to callback
        /// </summary>
        /// <param name="item">item to add</param>
        /// <param name="messageFilter"></param>
        /// <param name="changeMessageFilter"></param>
        /// <returns>new element count of container</returns>
        public override int Add(Element item, TypeMessageFilter messageFilter, StringContainer changeMessageFilter)
        {
            // Subscribers see the unit before it is in the container.
            if (cb != null)
            {
                DaliUnit_Base unit = item as DaliUnit_Base;
                if (unit != null)
                {
                    cb(unit);
                }
            }

            return base.Add(item, messageFilter, changeMessageFilter);
        }


        /// <summary>
        /// delete an interface unit 
        /// </summary>
        /// <param name="item">interface unit</param>
        /// <param name="flagSendMessage">true = send message</param>
        /// <param name="blockToStringMessage">true = block message toString</param>
        /// <returns></returns>
        public override int Delete(Element item, bool flagSendMessage, bool blockToStringMessage)
        {
            DaliUnit_Base unit = null;

            // try cast
            unit = item as DaliUnit_Base;

            if (unit != null)
            {
                // The adapter is closed before the unit terminates and before it leaves the list.
                if (unit.adapter != null)
                {
                    unit.adapter.Close();
                    unit.adapter.AdapterTerminate();
                }

                unit.Terminate();
            }

            return base.Delete(item, flagSendMessage, blockToStringMessage);
        }


        /// <summary>
        /// provide number of container elements
        /// </summary>
        /// <returns>number elements as text</returns>
        public override string ToString()
        {
            if (container != null)
            {
                return Resource.GetString("IDS_Number_of_interfaces") + container.Count.ToString();
            }
            else
            {
                return Resource.GetString("IDS_No_interface_existing");
            }
        }


        /// <summary>
        /// search actual interface units (container elements) for that serial number
        /// </summary>
        /// <param name="serialNumber">searched serial number</param>
        /// <returns></returns>
        public bool ExistSerialNumber(string serialNumber)
        {
            if (container != null)
            {
                foreach (DaliUnit_Base daliUnitBase in container)
                {
                    if (daliUnitBase.DaliUnitSerialNumber.Valid)
                    {
                        if (String.Compare(daliUnitBase.DaliUnitSerialNumber.Text, serialNumber, true) == 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// search actual DaliUnit (container element) for that serial number
        /// </summary>
        /// <param name="serialNumber">searched serial number</param>
        /// <returns>null= not found</returns>
        public DaliUnit_Base GetDaliUnitBySerialNumber(string serialNumber)
        {
            if (container != null)
            {
                foreach (DaliUnit_Base daliUnitBase in container)
                {
                    if (daliUnitBase.DaliUnitSerialNumber.Valid)
                    {
                        if (String.Compare(daliUnitBase.DaliUnitSerialNumber.Text, serialNumber, true) == 0)
                        {
                            return daliUnitBase;
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// write interface unit(s) into xml-file
        /// </summary>
        /// <param name="writer">xml writer</param>
        /// <param name="daliUnit">interface unit to write or null=all interface units</param>
        public void WriteXml(XmlWriter writer, DaliUnit_Base daliUnit)
        {
            if (daliUnit == null)
            {
                WriteXml(writer);
            }
            else
            {
                writer.Xml.WriteStartElement(xmlName); // <DaliUnitContainer>

                // write interface unit
                daliUnit.WriteXml(writer);

                writer.Xml.WriteEndElement(); // </DaliUnitContainer>
            }
        }


        /// <summary>
        /// read interface unit(s) from xm-file
        /// </summary>
        /// <param name="reader">xml reader</param>
        /// <returns>true = ok</returns>
        public override bool ReadXml(XmlReader reader)
        {
            bool ok = base.ReadXml(reader);

            return ok;
        }

        public override Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
        {
            DaliUnit_Base element = null;
            Guid guid;

            // create new container design element
            switch (xmlName)
            {
                // Only these two xml names make an element. Any other name returns null and is not
                // added.
                case "DaliUnitMagic":
                    element = new DaliUnit.Magic.DaliUnit_Magic();
                    break;
                case "DaliUnitProfessional_4P_4R":
                    element = new DaliUnit.Professional.DaliUnit_Professional_4P_4R();
                    break;
                default:
                    break;
            }
                
            if (element != null)
            {
                // eventually generate GUID
                if (makeGuid)
                {
                    // The new GUID is set only when the element already has a guid field.
                    if (element.guid !=null)
                    {
                        guid = Guid.NewGuid();
                        element.guid.ValidText = guid.ToString();
                    }
                }

                // and insert new adapter
                if (readAdapterFile != null)
                {
                    // The file adapter set by ReadFile goes to the first unit read only. It is
                    // then cleared, so later units in the same file get none.
                    element.SetAdapter(readAdapterFile);
                    readAdapterFile = null;
                }

                // deactivate commands for eddi designing
                element.optionData.sendCommandsAllowed.ValidWert = false;
                element.optionData.sendConfigurationCommandsAllowed.ValidWert = false;

                Add(element); // add to list
            }

            return element;
        }

        /// <summary>
        /// read all container elements from xm-file
        /// </summary>
        /// <param name="fileName">xml file name</param>
        /// <returns>true = ok</returns>
        public bool ReadFile(string fileName)
        {
            XmlReader reader = new XmlReader();
            bool success = ReadFile(reader, fileName);
            reader.Xml.Close();
            return success;
        }

        /// <summary>
        /// read all container elements from xm-file
        /// </summary>
        /// <param name="reader">xml reader</param>
        /// <param name="fileName">xml file name</param>
        /// <returns>true = ok</returns>
        public bool ReadFile(XmlReader reader, string fileName)
        {
            // Must be set before ReadXml, because GetContainerElement picks it up while reading.
            readAdapterFile = new Adapter.Adapter_File(fileName);

            GuidConnectionContainer kontaktKonteiner = new GuidConnectionContainer();
            reader.tag = kontaktKonteiner;
            bool success = ReadXml(reader);
            // References between read elements are resolved only after the whole file is read.
            kontaktKonteiner.Reconnect(); // connect referenced elements
            readAdapterFile = null;

            return success;
        }

        /// <summary>
        /// read available devices
        /// </summary>
        /// <param name="parDeviceToScan">devices to scan</param>
        /// <param name="enableLan">true=search LAN-devices</param>
        public void ReadDevices(Adapter.AdapterDevice parDeviceToScan, bool enableLan)
        {
            ReadDevices(parDeviceToScan, enableLan, false, false);
        }

        /// <summary>
        /// read available devices
        /// </summary>
        /// <param name="parDeviceToScan">devices to scan</param>
        /// <param name="enableLan">true=search LAN-devices</param>
        /// <param name="connectVirtualUnits">true = if a dali-unit with the scanned serial already exists: connect the device</param>
        /// <param name="autoOpenAdapter">true = open adapter automatically</param>
        public void ReadDevices(Adapter.AdapterDevice parDeviceToScan, bool enableLan, bool connectVirtualUnits, bool autoOpenAdapter)
        {
            List<Adapter.Adapter_BaseScan> scanList = null;

            // search for available devices
            scanList = Adapter.Adapter_Base.ScanDevices(parDeviceToScan);

            // search LAN available devices
            if (Options.GetOptionBool("useLan") && enableLan)
            {
                // The LAN search only sends a broadcast. Replies arrive later in
                // SearchLanDevices_Receive, not within this loop.
                if ((parDeviceToScan & AdapterDevice.Professional) != 0)
                {
                    SearchLanDevices();
                }
            }

            // enumeration to all available devices
            foreach (Adapter.Adapter_BaseScan iterScan in scanList)
            {
                // check if already available
                DaliUnit_Base foundDaliUnit = GetDaliUnitBySerialNumber(iterScan.serial);
                
                // if same adapter already exists, just update the titel
                if (foundDaliUnit != null)
                {
                    // Same serial with the same adapter type: only the title is refreshed, and no
                    // duplicate unit is made.
                    if (foundDaliUnit.adapter != null && foundDaliUnit.adapter.XmlName == iterScan.adapter)
                    {
                        foundDaliUnit.adapter.ReadDeviceTitel(true, iterScan);
                        continue;
                    }
                }

                // not found, create a new
                DaliUnit_Base daliUnit = null;
                // Without connectVirtualUnits, a known serial on another adapter type still gets a
                // second, new unit.
                if (foundDaliUnit != null && connectVirtualUnits)
                {
                    daliUnit = foundDaliUnit;
                }
                else
                {
                    daliUnit = DaliUnit_Helper.CreateDaliUnit(iterScan.unitType);
                    daliUnit.daliUnitProperties.serialNumber.ValidText = iterScan.serial;
                }
                
                Adapter.Adapter_Base newAdapter = Adapter.Adapter_Base.ConnectToDevice(iterScan);
                daliUnit.SetAdapter(newAdapter);
                newAdapter.ReadDeviceTitel(true, iterScan);
                if (daliUnit != foundDaliUnit)
                {
                    Add(daliUnit);
                }

                // update tree
                daliUnit.SendChangeMessage("toString");

                if (autoOpenAdapter)
                {
                    daliUnit.Open();
                }
            }
        }

        /// <summary>
        /// search LAN devices.
        /// </summary>
        public void SearchLanDevices()
        {
            string myOwnIpAddress = "";
            // The receiver is created once and listens on 5001. Terminate stops it.
            if (udpServer == null)
            {
                udpServer = new UdpServer();
                udpServer.InPort = 5001;
                udpServer.empfang = new DelegateMessage(SearchLanDevices_Receive);
                udpServer.Start();
            }

            IPHostEntry myEntry = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress myIp;
            foreach (IPAddress addr in myEntry.AddressList)
            {
                myIp = addr;
                if (myIp.AddressFamily == AddressFamily.InterNetwork)
                {
                    myOwnIpAddress = myIp.ToString();

                    // search for bootstrap servers //
                    byte[] ip = new byte[4];
                    if (!StringUtil.StringToIpAddress(myOwnIpAddress, ref ip))
                    {
                        // A parse failure stops the search, so later addresses are not sent
                        // either.
                        return;
                    }

                    // set request
                    string hexIpAddress = ip[0].ToString("X2") + ip[1].ToString("X2") + ip[2].ToString("X2") + ip[3].ToString("X2");
                    string request = "PAUL " + hexIpAddress;

                    udpServer.Senden(request, "255.255.255.255", 5000);
                }
            }
        }

        /// <summary>
        /// receive available LAN devices
        /// </summary>
        public void SearchLanDevices_Receive(String text)
        {
            // Only text before the first NUL char is used.
            char[] charArray = text.ToCharArray();
            StringBuilder strBuil = new StringBuilder();

            foreach (char chrArr in charArray)
            {
                if (chrArr != '\x0')
                {
                    strBuil.Append(chrArr);
                }
                else
                {
                    break;
                }
            }
            text = strBuil.ToString();
            string type = StringUtil.StringSpaceCut(ref text);
            // Reply layout: type, hex IP, serial, tag, separated by spaces. Replies of any other
            // type are ignored.
            if (String.Compare(type, "eddi", true) == 0)
            {
                string hexIpaddress = StringUtil.StringSpaceCut(ref text);
                string serialNumber = StringUtil.StringSpaceCut(ref text);
                string tag = StringUtil.StringSpaceCut(ref text);

                if (serialNumber == null || serialNumber.Length == 0)
                {
                    return;
                }

                StringBuilder ipAddressBuilder = new StringBuilder();
                int i = 0;

                try
                {
                    // The hex bytes are read from last to first. Example: "0A01A8C0" gives
                    // 192.168.1.10.
                    for (i = 6; i >= 0; i -= 2)
                    {
                        string hexPart = hexIpaddress.Substring(i, 2);
                        Byte pureByte = Byte.Parse(hexPart, System.Globalization.NumberStyles.HexNumber);
                        ipAddressBuilder.Append(pureByte.ToString());

                        if (i > 1)
                        {
                            ipAddressBuilder.Append(".");
                        }
                    }
                }
                catch
                {
                    // A short or non-hex IP field drops the whole reply.
                    return;
                }

                DaliUnit_Base foundDaliUnit = GetDaliUnitBySerialNumber(serialNumber);
                
                // if already available and with a real (non virtual) adapter -> must not replaced
                if (foundDaliUnit != null)
                {
                    // A unit already reached over LAN is kept. A known serial with another adapter
                    // still gets a second unit added.
                    if(foundDaliUnit.adapter != null && foundDaliUnit.adapter.XmlName == "Adapter_LAN")
                    {
                        return;
                    }
                }

                // create new unit with adapter to Lan
                DaliUnit_Base newDaliUnit = DaliUnit_Helper.CreateDaliUnit(DaliUnit_Base.Unit_Type.Professional);
                newDaliUnit.daliUnitProperties.serialNumber.ValidText = serialNumber;
                Adapter.Adapter_LAN newAdapter = new Adapter.Adapter_LAN();
                newAdapter.IpAddress = ipAddressBuilder.ToString();
                newAdapter.titel.ValidText = tag;
                newAdapter.isAvailable.ValidWert = true;
                newDaliUnit.SetAdapter(newAdapter);

                Add(newDaliUnit);
            }
        }

        /// <summary>
        /// update feature set available for daliUnit
        /// </summary>
        /// <param name="daliUnit">interface unit</param>
        /// <param name="feature">feature</param>
        public void UpdateFeature(DaliUnit_Base daliUnit, UInt64 feature)
        {
            SendChangeMessage("access");
        }

        /// <summary>
        /// interface unit went offline
        /// </summary>
        /// <param name="daliUnit">interface unit</param>
        public void GoOffline(DaliUnit_Base daliUnit)
        {
            SendChangeMessage("access");
        }
    }
}
