namespace Professional
{
    using System;
    using Common;

    /// <summary>
    /// Unit of the DatabaseProject.
    /// </summary>
    public class UnitBase
    {

        private string name = string.Empty;

        public string id = string.Empty;
        
        public DataType type = DataType.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitBase"/> class.
        /// </summary>
        public UnitBase()
        {
            // A unit gets an id at construction; ReadXmlUnitBase replaces it with the stored id.
            Common.Global.data.CreateUniqueId(ref this.id, Common.Const.CLASS_ID_unit);
        }

        /// <summary>
        /// Gets or sets DaliProfessional Name.
        /// </summary>
        /// <value>Sets / gets the name.
        ///   </value>
        public string Name
        {
            get { return this.name; }

            set { this.name = value; }
        }

        /// <summary>
        /// Gets DaliProfessional Id.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// Writes the XML unit base.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="parConfigType">Type of the configuration.</param>
        public void WriteXmlUnitBase(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {
            // A fixed culture keeps the file output independent of the user's locale settings.
            System.Globalization.CultureInfo inv = new System.Globalization.CultureInfo("en-us");

            //Professional unit.type is always saved
            if ((parConfigType == Configuration.ConfigType.Flexcon) && (this.type == DataType.Ballast)) //Flexcon unit.type is optional and not saved for ballast
            {
            }
            else
            {
                writer.WriteAttributeString("Type", this.type.ToString());
            }
            writer.WriteAttributeString("Id", this.id.ToString());
            writer.WriteAttributeString("Name", this.name.ToString());
        }

        /// <summary>
        /// Called when [XML read unit base].
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXmlUnitBase(XmlTextReaderEx reader)
        {
            string strId = string.Empty;

            // Older files spell the attribute ID; the newer Id is read only if that one is empty.
            reader.ReadAttrString("ID", ref strId, strId);  //of Professional version < 1.0.0.37
            if (strId.Length == 0)
            {
                reader.ReadAttrString("Id", ref strId, strId);
            }
            this.id = strId;
            // The id from the file is kept if present; an empty one is replaced by a new unique
            // id.
            Common.Global.data.CreateUniqueId(ref this.id, Common.Const.CLASS_ID_unit);    //create new Id, if it doesn't exists

            reader.ReadAttrString("Name", ref this.name, this.name);

            this.ReadXmlBaseType(reader);
        }

        /// <summary>
        /// Called when [XML read base type].
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXmlBaseType(XmlTextReaderEx reader)
        {
            try
            {

                // Without a Type attribute the current type is kept, since its name is parsed back
                // unchanged.
                string dataTypeString = this.type.ToString();
                reader.ReadAttrString("Type", ref dataTypeString, dataTypeString);

                //Manual conversion of int to DataType => Due to enum List KFConvert.ChangeToHex BEFORE int convert
                /*
                / * Flexcon Device Types 
                None = 0,Ballast = 1,PirSensor = 2,BrightnessSensor = 4,PushButton = 8 + (OLD)Switch= 0x80000, + Professional(new): Switch = 524288,
                Professional Device Types) 
                None = 0,Ballast = 1,PirSensor = 2,BrightnessSensor = 4,PushButton = 8 + (NEW) Switch= 524288,
                */

                switch (dataTypeString)
                {
                    // Numeric values are mapped to names before parsing, so the number stored in
                    // the file does not have to match the enum's own value.
                    case "0":
                        dataTypeString = DataType.None.ToString();
                        break;

                    case "1":
                        dataTypeString = DataType.Ballast.ToString();
                        break;

                    case "2":
                        dataTypeString = DataType.PirSensor.ToString();
                        break;

                    case "4":
                        dataTypeString = DataType.BrightnessSensor.ToString();
                        break;

                    case "8":
                        dataTypeString = DataType.PushButton.ToString();
                        break;

                    //named type does not work in Flexcon (0x80000) but in Professional
                    case "524288":
                        dataTypeString = DataType.Switch.ToString();
                        break;

                    // LanDevice is read as LanInputButton.
                    case "LanDevice":
                        dataTypeString = DataType.LanInputButton.ToString();
                        break;
                }

                //Convert tp  text
                try
                {
                    // The parse ignores case; an unknown name is logged and the type becomes None.
                    this.type = (DataType)Enum.Parse(typeof(DataType), dataTypeString, true);
                }
                catch (Exception)
                {
                    ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.ERROR, Common.Interfaces.LogbookTypes.Logging.ALL, "Unknown unit type", dataTypeString); //03-06-15 fixed it, if type='8' or '524288' not ported
                    this.type = DataType.None;
                }
            }

            catch (Exception)
            {
            }
        }
    }
}
