/*
 * Describes the DALI memory bank of an input device and supplies the command bytes that the
 * MemoryBank base class and the scan managers use to read it. The constructor registers named byte
 * ranges for bank 0 and none for bank 1. As bytes arrive, CheckForDeviceData waits until a gtin,
 * serialNumber or deviceIndex range is fully valid, then pushes title and GTIN updates for the
 * device. Scan turns the registered item names into a list and starts a ScanManager_List for it.
 * Bank existence is set only for bank 0.
 */
using System;

using Common;
using DaliCommunication;
using SYROVIO.LMS.Localization;

namespace DaliInputDevice
{
    /// <summary>
    /// DALI MemoryBank des Input-Devices.
    /// </summary>
    public class MemoryBank_InputDevice : MemoryBank
    {
        /// <summary>
        /// Datenbyte des Befehls
        /// </summary>
        public const byte constMidByte = 0xC0;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="inputDevice">Geräte, zur der die Bank gehört (InputDevice/BroadcastInputDevice)</param>
        /// <param name="bankNumber">Nummer der Bank</param>
        public MemoryBank_InputDevice(InputDevice inputDevice, byte bankNumber)
        {
            // device is held as the base type and cast with as or by exact type in the members
            // below, so a device that is not an InputDevice gets no updates or commands.
            device = inputDevice;
            this.bankNumber = bankNumber;
            xmlName = "MemoryBank_InputDevice";
            name = "InputDevice, Bank " + this.bankNumber.ToString();

            // Only banks 0 and 1 are handled; any other bank number ends up with no description
            // items.
            switch (this.bankNumber)
            {
                case 0:

                    // One offset describes a single byte, and two offsets give an inclusive range.
                    // For example gtin covers 0x03..0x08, which is six bytes.
                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("lastMemoryBank"), 0x02));

                    // The same bytes are registered twice, once raw and once with a display
                    // format. gtin/gtinText, versionMajor+versionMinor/firmwareVersion and
                    // serialNumber/DPSerialNumber therefore all read the same addresses.
                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("gtinText"), 0x03, 0x08, TypeMemoryBankFormat.GtinText));

                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("gtin"), 0x03, 0x08));

                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("versionMajor"), 0x09));
                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("versionMinor"), 0x0A));

                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("firmwareVersion"), 0x09, 0x0A, TypeMemoryBankFormat.Version));

                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("serialNumber"), 0x0B, 0x0E));

                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("DPSerialNumber"), 0x0B, 0x0E, TypeMemoryBankFormat.DPSerial));

                    // The current items are one-byte ranges so that the Current format can be
                    // applied to them.
                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("currentConsumption"), 0x0F, 0x0F, TypeMemoryBankFormat.Current));

                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("currentSupply"), 0x10, 0x10, TypeMemoryBankFormat.Current));

                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("deviceCount"), 0x11));
                    AddDescriptionItem(new MemoryBankDescriptionItem(new DataItemDiscriptor("deviceIndex"), 0x12));
                    break;

                case 1:
                    break;
            }
        }

        /// <summary>
        /// Device-Daten dieser Bank?
        /// </summary>
        public override void CheckForDeviceData(MemoryBankDescriptionItem descriptionItem, byte address)
        {
            //Bank 0 und Daten GTIN?
            if ((bankNumber == 0) && 
                ((descriptionItem.dataItem.Name == "gtin")
               ||(descriptionItem.dataItem.Name == "serialNumber")
               ||(descriptionItem.dataItem.Name == "deviceIndex")))
            {
                // Every byte of the item's inclusive range must already be in dataArray and valid.
                // If any byte is missing the method returns, so the update fires only once the
                // whole range has been read. For gtin that means indices 3 to 8.
                for (byte address1 = descriptionItem.startAddress; address1 <= descriptionItem.endAddress; address1++)
                {
                    if (dataArray.Count <= address1)
                        return;
                    if (!dataArray[address1].Valid)
                        return;
                }

                // If any link in the chain is null, no update is made and no error is raised.
                InputDevice inputDevice = device as InputDevice;
                if (inputDevice != null)
                {
                    if (inputDevice.inputDeviceContainer != null)
                    {
                        if (inputDevice.inputDeviceContainer.deviceTitelContainer != null)
                        {
                            //Titel-Variablen weitergeben
                            inputDevice.inputDeviceContainer.deviceTitelContainer.UpdateInputDevice(inputDevice);
                            //Titel updaten
                            DeviceDataProviderCenter.deviceDataProvider.UpdateGtin(inputDevice);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nach diesen Bank im Bus suchen - mittels ScanManager
        /// </summary>
        public void Scan(ScanResultEventHandler dlgResult)
        {
            // Does nothing when the device is not an InputDevice or no items are registered.
            // Otherwise the list holds the item names in registration order.
            InputDevice inputDevice = device as InputDevice;
            if (inputDevice != null)
            {
                if (descriptionItemContainer != null)
                {
                    //DataItemDiscriptorList aus der DescriptionItemContainer erzeugen
                    DataItemDiscriptorList list = new DataItemDiscriptorList();
                    foreach (MemoryBankDescriptionItem memoryBankDescriptionItem in descriptionItemContainer)
                        list.AddItem(memoryBankDescriptionItem.dataItem.Name);

                    //Starten des ScanManagers für die Liste einer Bank
                    ScanManager_List scanManager = new ScanManager_List(list, this, inputDevice.DaliPort, dlgResult);
                    // Results come back through dlgResult rather than through a return value.
                    scanManager.Start();
                }
            }
        }

        /// <summary>
        /// Returns -2 when the device is not an InputDevice; otherwise it returns the device's port
        /// value without checking that it is valid.
        /// </summary>
        public override int Port
        {
            get
            {
                InputDevice inputDevice = device as InputDevice;
                if (inputDevice == null)
                    return -2;
                else
                    return inputDevice.port.Wert;
            }
        }

        public override void AddCommandSetBank(DaliSequence daliSequence)
        {
            // The third byte carries the bank number being selected.
            daliSequence.AddThreeByteCommand(0xC3, 0xFF, bankNumber, null);
        }

        public override void AddCommandSetAddress(DaliSequence daliSequence, byte address)
        {
            daliSequence.AddThreeByteCommand(0xA3, 0xFF, address, null);
        }

        public override void AddCommandQueryContent(DaliSequence daliSequence)
        {
            // Adds nothing when device is non-null and of any type other than exactly InputDevice.
            if ((device != null) && (!device.GetType().Equals(typeof(InputDevice))))
                return;

            InputDevice inputDevice = (InputDevice)device;

            // The first byte comes from the device's HighByteEins, so the query targets that
            // device.
            daliSequence.AddThreeByteCommand(inputDevice.HighByteEins, 0xC0, 0xC5, null);
        }

        /// <summary>
        /// Both scan-step overrides require a non-null device and update existence the same way.
        /// This one returns false, while SetScanStepResult_IfBankExisting returns true.
        /// </summary>
        public override bool ScanStep_IfBankExisting(ScanManager_Base scanManager)
        {
            //Gerät vom InputDevice?
            if (!device.GetType().Equals(typeof(InputDevice)))
                return false;
            
            InputDevice inputDevice = (InputDevice)device;

            //Berechnung, ob bankExisting ist
            UpdateBankExist(inputDevice);

            return false;
        }
        
        public override bool SetScanStepResult_IfBankExisting(ScanManager_Base scanManager, DaliSequence sequence)
        {
            //Gerät vom InputDevice?
            if (!device.GetType().Equals(typeof(InputDevice)))
                return false;

            InputDevice inputDevice = (InputDevice)device;

            //Berechnung, ob bankExisting ist
            UpdateBankExist(inputDevice);

            return true;
        }

        private void UpdateBankExist(InputDevice inputDevice)
        {
            // Only bank 0 is marked as existing; the flag of any other bank is left as it was.
            if (bankNumber == 0)
                bankExisting.ValidWert = true;
        }
    }
}
