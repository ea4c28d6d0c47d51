/*
 * Represents one category in the box control as a data node for the category itself plus a list of
 * item nodes beneath it. AddItem builds each item's data node and marks it as an Item. It also
 * links the node to this category's data as Parent and copies the category's current RootControl,
 * so items share the root control only if it is set before they are added. IsHit tests a client
 * point against the category's data rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Common.Controls
{
    // ******************************************************************************************************************************
    public class BoxControlCategory
    {
        private BoxControlDataBase data = new BoxControlDataBase();
        public BoxControlDataBase Data
        {
            get { return data; }
            set { data = value; }
        }

        private List<BoxControlCategoryItem> itemList = new List<BoxControlCategoryItem>();
        public List<BoxControlCategoryItem> ItemList { get { return itemList; } }

        //********************************************************************************************************************************
        // IsHit
        public bool IsHit(Point parPntClient)
        {
            bool Hit = false;

            try
            {
                // Rectangle is a struct, so only a null Data, which the setter allows, can throw
                // here; the catch then yields false.
                Hit = data.rect.Contains(parPntClient);
            }
            catch { }
            return Hit;

        }

        //********************************************************************************************************************************
        // AddItem
        public void AddItem(String parText, Object parUserData, Image parImage)
        {
            // Delegates to the full overload with an empty subtitle.
            AddItem(parText, "", parUserData, parImage);
        }

        //********************************************************************************************************************************
        // AddItem
        public void AddItem(String parTitle, String parSubTitle, Object parUserData, Image parImage)
        {
            BoxControlCategoryItem cbi = new BoxControlCategoryItem();

            cbi.Data.Title = parTitle;
            cbi.Data.SubTitle = parSubTitle;
            cbi.Data.UserData = parUserData;
            cbi.Data.ItemImage = parImage;
            cbi.Data.DataType = BoxControl.BoxDataType.Item;
            cbi.Data.Parent = Data;
            // The properties above are set while the new node has no RootControl, so their setters
            // trigger no redraw; the item keeps whatever RootControl the category holds at this
            // moment.
            cbi.Data.RootControl = Data.RootControl;

            itemList.Add(cbi);
        }
    }
}
