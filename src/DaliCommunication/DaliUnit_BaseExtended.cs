/*
 * Builds the DALI unit's device-side containers on top of the base unit and writes them to XML.
 * BaseInit calls the base setup first and then creates the containers in dependency order: titles,
 * then groups sized from the port count, then control gear, then input channels before input
 * devices. The channel container gets its link to the device container only after both exist. Each
 * container is registered through Add with a message filter. WriteXml emits the unit and its
 * containers only when an adapter is present, and ReadAttributeXml restores just the title.
 */
using System;
using Common;


using DaliInputDevice;
using DaliControlGear;
using Real = System.Double;
namespace DaliCommunication
{
    public class DaliUnit_BaseExtended : DaliUnit_Base
    {
        public DeviceTitelContainer deviceTitelContainer = null;
        public ControlGearContainer controlGearContainer = null;
        public ControlGearGroupContainer controlGearGroupContainer = null;
        public InputDeviceContainer inputDeviceContainer = null;
        public InputChannelContainer inputChannelContainer = null;
        public ProtocolContainer protocolContainer = null;

        /// <summary>
        /// daliPortContainer must already be assigned before this runs, because its Count sizes the
        /// group container and it is handed to the gear and input containers.
        /// </summary>
        public override void BaseInit()
        {
            base.BaseInit();
            deviceTitelContainer = new DeviceTitelContainer();
            this.Add(deviceTitelContainer, TypeMessageFilter.Nothing);

            // The group count comes from the port count cast to byte; for Magic, PortSize 1 gives
            // 1.
            controlGearGroupContainer = new DaliControlGear.ControlGearGroupContainer((byte)daliPortContainer.Count);
            Add(controlGearGroupContainer, TypeMessageFilter.Nothing);


            // The title and group containers are built first because this constructor takes both.
            controlGearContainer = new ControlGearContainer(deviceTitelContainer, daliPortContainer, dataChangeLog, controlGearGroupContainer);
            {
                Common.StringContainer filter = new Common.StringContainer();
                filter.Add("toString");
                this.Add(controlGearContainer, TypeMessageFilter.OnlyChangeMessageFilterPositiv, filter);
            }

            {
                Common.StringContainer filter = new Common.StringContainer();
                filter.Add("toString");
                // One filter instance, holding only "toString", is shared by both input
                // containers.
                inputChannelContainer = new InputChannelContainer(daliPortContainer);
                this.Add(inputChannelContainer, TypeMessageFilter.OnlyChangeMessageFilterPositiv, filter);

                inputDeviceContainer = new InputDeviceContainer(deviceTitelContainer, daliPortContainer, inputChannelContainer, dataChangeLog);
                this.Add(inputDeviceContainer, TypeMessageFilter.OnlyChangeMessageFilterPositiv, filter);
            }


            // The device container's constructor needs the channel container, so the back-link
            // from channels to devices can only be set here.
            inputChannelContainer.inputDeviceContainer = inputDeviceContainer;
            deviceTitelContainer.InitInputDevice(this);

            protocolContainer = new ProtocolContainer();
            Add(protocolContainer, TypeMessageFilter.Nothing);
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Children are written in a fixed order: properties, titles, control gear, groups,
            // input devices, protocol; inputChannelContainer is not written here.
            if (adapter == null) return; // no adapter, no documentation
            writer.Xml.WriteStartElement(xmlName);
            if (titel != null && titel.Valid)
            {
                writer.Xml.WriteAttributeString("titel", titel.Text);
            }
            daliUnitProperties.WriteXml(writer);
            deviceTitelContainer.WriteXml(writer);
            controlGearContainer.WriteXml(writer);
            controlGearGroupContainer.WriteXml(writer);
            inputDeviceContainer.WriteXml(writer);
            protocolContainer.WriteXml(writer);
            writer.Xml.WriteEndElement();
        }


        /// <summary>
        /// Only the "titel" attribute is read; if it is absent, titel keeps its current value.
        /// </summary>
        public override void ReadAttributeXml(XmlReader reader)
        {
            if (reader != null && titel != null)
            {
                string titelData = string.Empty;
                if (reader.Xml.ReadAttrString("titel", ref titelData))
                {
                    titel.ValidText = titelData;
                }
            }
        }

}
}
