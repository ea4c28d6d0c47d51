/*
 * Defines a concrete one-port DALI unit called "Magic". The constructor sets up the class data,
 * names and title, then creates the port container and registers it. It calls BaseInit only after
 * that, because the base setup reads the port container. ToString and GetImageKey derive the
 * display text and the icon key from whether an adapter is attached and what state it reports.
 */
using System;
using System.Text;
using Common;
using DaliCommunication;
using DaliInputDevice;
using Real = System.Double;
using DaliControlGear;
namespace DaliUnit.Magic
{
    public class DaliUnit_Magic : DaliUnit_BaseExtended
    {


        public DaliUnit_Magic()
        {
            DaliUnit_Base.InitClass();
            name = "Magic";
            xmlName = "DaliUnitMagic";
            titel = new ValidString(DaliUnit_Base.dataItemList.GetDataItemByName("titel"), this);
            // PortSize is read here before BaseInit; this class returns 1, so the unit gets a
            // single port.
            daliPortContainer = new DaliPortContainer(PortSize, this);
            this.Add(daliPortContainer);
            BaseInit();
        }

        public override byte PortSize
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// With no adapter the result is "Magic [title]: Virtual", or "Magic Virtual" when the
        /// title is invalid. With an available adapter it is "Magic [title]: " or "Magic [???]: "
        /// followed by the adapter text. Otherwise it is "Magic - Not Available".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Magic ");
            if (adapter != null)
            {
                if (adapter.isAvailable.Valid && adapter.isAvailable.Wert)
                {
                    if (titel.Valid)
                    {
                        builder.Append("[");
                        builder.Append(titel.ToString());
                        builder.Append("]: ");
                    }
                    else
                    {
                        builder.Append("[???]: ");
                    }
                    builder.Append(adapter.ToString());
                }
                else
                {
                    builder.Append("- Not Available");
                }
            }
            else
            {
                if (titel.Valid)
                {
                    builder.Append("[");
                    builder.Append(titel.ToString());
                    builder.Append("]: ");
                }
                builder.Append("Virtual");
            }
            return builder.ToString();
        }
        /// <summary>
        /// The "online" key requires an adapter whose isOnline is both valid and true; every other
        /// case, including a missing adapter, yields "offline".
        /// </summary>
        public override string GetImageKey(string controlTyp, bool isExpanded)
        {
            if (adapter != null)
            {
                if (adapter.isOnline.Valid && adapter.isOnline.Wert)
                {
                    return ImageKeyProvider.GetKey(controlTyp, xmlName, "online", isExpanded);
                }
            }
            return ImageKeyProvider.GetKey(controlTyp, xmlName, "offline", isExpanded);
        }
    }
}
