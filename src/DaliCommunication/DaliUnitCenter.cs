using Common;

namespace DaliCommunication
{
    /// <summary>
    /// center for all dali interface units
    /// </summary>
    public class DaliUnitCenter
    {
        /// <summary>
        /// container for all dali interface units,
        /// the actual available units are showed in the list of subordinated elements depending on the interface device 
        /// and on enabling of LAN interface
        /// </summary>
        public static DaliUnitContainer daliUnitContainer = new DaliUnitContainer();


        /// <summary>
        /// read all available interface devices
        /// </summary>
        /// <param name="parDeviceToScan">with which interface devices to search</param>
        /// <param name="enableLan">allow search for LAN devices</param>
        /// <param name="connectVirtualUnits">true = if a dali-unit with the scanned serial already exists: connect the device</param>
        /// <param name="autoOpenAdapter">true = open adapter automatically</param>
        public static void ReadDevices(Adapter.AdapterDevice parDeviceToScan, bool enableLan, bool connectVirtualUnits, bool autoOpenAdapter)
        {
            daliUnitContainer.ReadDevices(parDeviceToScan, enableLan, connectVirtualUnits, autoOpenAdapter);
        }

        /// <summary>
        /// read all available interface devices
        /// </summary>
        /// <param name="parDeviceToScan">with which interface devices to search</param>
        /// <param name="enableLan">allow search for LAN devices</param>
        public static void ReadDevices(Adapter.AdapterDevice parDeviceToScan, bool enableLan)
        {
            daliUnitContainer.ReadDevices(parDeviceToScan, enableLan);
        }

        /// <summary>
        /// read all available interface devices without searching LAN devices
        /// </summary>
        /// <param name="parDeviceToScan">with which interface devices to search</param>
        public static void ReadDevices(Adapter.AdapterDevice parDeviceToScan)
        {
            daliUnitContainer.ReadDevices(parDeviceToScan, false, false, false);
        }

        /// <summary>
        /// add interface unit
        /// </summary>
        /// <param name="daliUnit">interface unit</param>
        /// <returns>new list count</returns>
        public static int AddDaliUnit(DaliUnit_Base daliUnit)
        {
            return daliUnitContainer.Add(daliUnit);
        }

        /// <summary>
        /// remove interface unit
        /// </summary>
        /// <param name="daliUnit">interface unit</param>
        /// <returns>new list count</returns>
        public static int RemoveDaliUnit(DaliUnit_Base daliUnit)
        {
            return daliUnitContainer.Delete(daliUnit);
        }

        /// <summary>
        /// terminate all interface devices
        /// </summary>
        public static void Terminate()
        {
            daliUnitContainer.Terminate();
        }

        /// <summary>
        /// remove all interface devices
        /// </summary>
        public static void RemoveAll()
        {
            daliUnitContainer.Terminate();

            // Terminate first, so adapters are closed before the units are dropped from the list.
            if (daliUnitContainer.container != null)
            {
                daliUnitContainer.container.Clear();
            }
        }

        /// <summary>
        /// write interface unit(s) into xml-file
        /// </summary>
        /// <param name="writer">xml writer</param>
        /// <param name="daliUnit">interface unit to write or null for every interface unit</param>
        public static void WriteXml(XmlWriter writer, DaliUnit_Base daliUnit)
        {
            daliUnitContainer.WriteXml(writer, daliUnit);
        }


        public static void WriteSyrovioXml(XmlWriter writer, XmlFileItemWrite parInfo)
        {
            try
            {
                DaliUnit_Base daliUnit = null;
                if(parInfo.Data != null)
                {
                    // Data that is not a DaliUnit_Base gives null, which writes all units.
                    daliUnit = parInfo.Data as DaliUnit_Base;
                }
                daliUnitContainer.WriteXml(writer, daliUnit);
            }
            catch
            {
                throw;
            }
        }


        public static void ReadSyrovioXml(XmlReader reader, XmlFileItemRead parInfo)
        {
            try
            {
                string fileName = "";
                if (parInfo.Data != null)
                {
                    // The file name is used only to build the file adapter for the units read. Errors
                    // are passed on to the caller.
                    fileName = parInfo.Data as string;
                }
                daliUnitContainer.ReadFile(reader, fileName);
            }
            catch
            {
                throw;
            }
        }
        public bool ReadFile(string fileName)
        {
            return true;
        }
    }
}
