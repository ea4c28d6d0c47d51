/*
 * Looks up a device's display title by GTIN and serial number across every registered DALI unit
 * that has a title container, returning the text of the first valid match or null when none is
 * found.
 */
namespace DaliCommunication
{
	#region Referenzen

	using Common;	
	#endregion

	public class DeviceTitelCenter
    {
        public static GenerateGearTitleHandler dlgGenerateGearTitle = null;


        public static string SearchDeviceTitel(string xGtin, string xSerialNumber)
        {
            foreach (DaliUnit_Base unit in DaliUnitCenter.daliUnitContainer)
            {
                DaliUnit_BaseExtended unitExtended = unit as DaliUnit_BaseExtended;
                if (unitExtended != null && unitExtended.deviceTitelContainer != null)
                {
                    DeviceTitel deviceTitel = unitExtended.deviceTitelContainer.GetDevice(xGtin, xSerialNumber, 0);
                    if (deviceTitel != null && deviceTitel.titel.Valid)
                    {
                        return deviceTitel.titel.Text;
                    }
                }
            }
            return null;
        }
    }
}
