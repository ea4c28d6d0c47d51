/*
 * Base for classes that read, scan and group found units on a connected unit; subclasses supply
 * the three abstract steps. It keeps the scan's progress object so that a scan can be cancelled.
 * Its helpers fetch a coupler or a coupler channel from the connected unit's input device
 * container by port and address.
 */
namespace Common.FindUnits
{
    using DaliCommunication;
    using DaliInputDevice;
    using System;
    using System.Collections.Generic;

    public abstract class DaliControl
    {
        public Common.Progress scanProgress = null;

        protected DaliControl()
        {
        }

        /// <summary>
        /// Does nothing when no scan progress is set, and ignores any exception from cancelling.
        /// </summary>
        public void CancelReadDataScanManager()
        {
            try
            {
                if (this.scanProgress != null)
                {
                    this.scanProgress.CancelAction();
                }
            }
            catch
            {
            }
        }

        public void GetCoupler(ref InputDevice coupler2Read, FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            coupler2Read = connectedUnit.inputDeviceContainer.GetMakeDevice((byte) unit.port, ((byte) unit.address));
        }

        public void GetCouplerChannel(ref InputChannel couplerChannel2Read, FoundUnit unit, DaliUnit_BaseExtended connectedUnit)
        {
            // Takes port, address and channel index from the found unit and passes them to the
            // overload below.
            this.GetCouplerChannel(ref couplerChannel2Read, (byte) unit.port, ((byte) unit.address), unit.channelIndex.Wert, connectedUnit);
        }

        public void GetCouplerChannel(ref InputChannel couplerChannel2Read, byte parPort, byte parAddress, byte parChannel, DaliUnit_BaseExtended connectedUnit)
        {
            couplerChannel2Read = connectedUnit.inputDeviceContainer.GetMakeInputDeviceChannel(parPort, parAddress, parChannel);
        }

        public abstract bool ReadData(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit);
        public abstract bool ScanData(ref FoundUnit unit, List<FoundUnit> unitList, DaliUnit_BaseExtended connectedUnit, Port port);
        public abstract bool SetGroups(ref FoundUnit unit, DaliUnit_BaseExtended connectedUnit);
    }
}
