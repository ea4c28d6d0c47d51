/*
 * Looks up command descriptions held in the shared static daliItemDescriptionContainer.
 * GetDescription maps a raw device-type byte to a GearDeviceType and returns the first stored item
 * for that command number whose type matches or is All. GetDescriptionByGroup collects the items
 * of one command group and forward-frame type.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

using Common;

namespace DaliCommunication
{
    public partial class DaliItemDescriptionCenter
    {
        public static DaliItemDescriptionItem GetDescription(TypeCmdNr id, byte cmdDeviceType)
        {
            // Bytes outside 0 to 9 leave the type at All, so the search then accepts only items
            // stored as All; byte 12 never matches an LED-only item.
            GearDeviceType gearDeviceType = GearDeviceType.All;

            switch (cmdDeviceType)
            {
                case 0:
                    gearDeviceType = GearDeviceType.FluorescentLamp;
                    break;
                case 1:
                    gearDeviceType = GearDeviceType.EmergencyLighting;
                    break;
                case 2:
                    gearDeviceType = GearDeviceType.DischargeLamps;
                    break;
                case 3:
                    gearDeviceType = GearDeviceType.HalogenLamps;
                    break;
                case 4:
                    gearDeviceType = GearDeviceType.IncandescentLamps;
                    break;
                case 5:
                    gearDeviceType = GearDeviceType.Converter;
                    break;
                case 6:
                    gearDeviceType = GearDeviceType.LED;
                    break;
                case 7:
                    gearDeviceType = GearDeviceType.Switching;
                    break;
                case 8:
                    gearDeviceType = GearDeviceType.Color;
                    break;
                case 9:
                    gearDeviceType = GearDeviceType.Sequenzer;
                    break;
            }

            if (daliItemDescriptionContainer.container != null)
            {
                foreach (DaliItemDescriptionItem currentItem in daliItemDescriptionContainer.container)
                {
                    // Container order decides: for byte 6, the first item with this id typed LED
                    // or All wins, so an earlier generic entry hides a later LED one.
                    if (currentItem.id == id && (currentItem.gearDeviceType == GearDeviceType.All || currentItem.gearDeviceType == gearDeviceType))
                        return currentItem;
                }
            }

            // Reached when the container is null or nothing matches.
            return null;
        }

        public static ArrayList GetDescriptionByGroup(TypeCmdGroup CommandGroup, ForwardFrameType FwdFrameType)
        {
            // Always a new list, empty when nothing matches, in container order.
            ArrayList list = new ArrayList();

            foreach (DaliItemDescriptionItem currentItem in daliItemDescriptionContainer.container)
            {
                if (currentItem.typeCmdGroup == CommandGroup && currentItem.fwdFrameType == FwdFrameType)
                    list.Add(currentItem);
            }

            return list;
        }
    }
}
