using System;

namespace DaliCommunication.Adapter
{
    /// <summary>
    /// File-based bus adapter; it is always marked available and its only own setting is the file
    /// name.
    /// </summary>
    public class Adapter_File : Adapter_Base
    {
        public Common.ValidString fileName;
        
        public Adapter_File( string fileName)
            : base()
        {
            // Must run before the name is assigned, because the ValidString field is created
            // inside InitAdapterFile.
            InitAdapterFile();

            // A null or empty name leaves the file name invalid, so ToString reports "no file".
            if( fileName != null && fileName.Length > 0)
            {
                this.fileName.ValidText = fileName;
            }
        }

        private void InitAdapterFile()
        {
            Init();

            xmlName = "Adapter_File";
            name = "File";

            if (dataItemList_base != null)
            {
                // The descriptor must be in the list before GetDataItemByName looks it up on the
                // next line.
                dataItemList_base.list.Add(new Common.DataItemDiscriptor("fileName"));
            }

            fileName = new Common.ValidString(dataItemList_base.GetDataItemByName("fileName"), this);

            isAvailable.ValidWert = true;
        }

    
        public override void SendMessage(Common.ChangeMessage message)
        {
            // A changed file name also changes the display text, so a "toString" change is raised
            // as well; the base class still sees every message.
            if (message.element == this)                                                            // is the Message for this element?
            {
                if (message.type == Common.TypeMessage.ChangeValue)                             // is a change value
                {
                    if (String.Compare(message.name, "fileName", true) == 0)
                    {
                        SendChangeMessage("toString");
                    }
                }
            }

            base.SendMessage(message);
        }
        /// <summary>
        /// Add the DataItem of this class to list
        /// </summary>
        /// <param name="list">target list of DataItems</param>
        /// <param name="onlyDefault">only the default label will add</param>
        public override void FillDataItemDiscriptorList(Common.DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Own items are added only for depths from 1 up to deepMax; depth 0 and deeper levels
            // get only what the base adds.
            if( deep <= deepMax && deep > 0)
            {
                list.AddList(dataItemList_base);
            }

            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        public override Common.StringObject GetDataItemStringObject(Common.DataItemDiscriptor discriptor)                   // returns the name of discriptor in a StringObject
        {
            switch (discriptor.Name)
            {
                case "fileName":
                    return fileName.ToStringObject();
            }

            return base.GetDataItemStringObject(discriptor);                                            // base call to check the default DataItems
        }

        public override string ToString()
        {
            if (fileName.Valid)
            {
                return name + ": " + fileName.Text;
            }

            return name + ": no file";
        }
   
        /// <summary>
        /// Open this file in intern notepad?
        /// </summary>
        /// <returns>File open in Notepad</returns>
        public override bool Open()
        {
            // This adapter never opens its file in the notepad.
            return false;
        }
    }
}
