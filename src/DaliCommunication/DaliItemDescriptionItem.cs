/*
 * Describes one DALI command and exposes its fields as named display columns through the Element
 * descriptor interface. Three constructors of growing width fill the fields; when no usable idText
 * is given, all three fall back to the decimal value of id. InitClass lazily builds a static
 * descriptor list whose names are the keys that GetDataItemStringObject answers. Descriptor
 * collection can recurse into child elements, with the depth reduced by one per level.
 */
using Common;


namespace DaliCommunication
{
    public class DaliItemDescriptionItem : Element
    {
        public TypeCmdNr id;
        public string idText;
        public GearDeviceType gearDeviceType;
        public string description;
        public string valueName;
        public TypeCmdGroup typeCmdGroup;
        public TypeCmdSubGroup typeCmdSubGroup;
        public TypeCmdMode typeCmdMode;
        public string valueText;
        public string replyText;
        public TypeCmdReplyFormat replyFormat;
        public string helpText;
        public string helpBitMask;
        public AccessRight accessRight;
        /// <summary>
        /// These four defaults hold unless the longest constructor is used. The shortest
        /// constructor also leaves fwdFrameType at DaliTwoByte.
        /// </summary>
        public bool queryAnswerExpected = false;
        public TypeValueFormat valueFormat = TypeValueFormat.Nothing;
        public byte groupSceneIndex = 0xff;
        public ForwardFrameType fwdFrameType = ForwardFrameType.DaliTwoByte;

        /// <summary>
        /// Sets only id, idText and description, leaving other fields at their defaults. A null
        /// idText becomes the integer value of id as text, so an id whose value is 5 yields "5".
        /// </summary>
        public DaliItemDescriptionItem(TypeCmdNr id, string idText, string description)
        {
            this.id = id;
            if (idText != null)
            {
                this.idText = idText;
            }
            else
            {
                this.idText = ((int)id).ToString();
            }
            this.description = description;
        }


        /// <summary>
        /// Unlike the short constructor, this one treats both null and empty idText as missing and
        /// falls back to the numeric id text.
        /// </summary>
        public DaliItemDescriptionItem( ForwardFrameType fwdFrameType, TypeCmdNr id, string idText, GearDeviceType gearDeviceType, string description, string valueName, TypeCmdGroup typeCmdGroup, TypeCmdSubGroup typeCmdSubGroup, TypeCmdMode typeCmdMode, string valueText, string replyText, TypeCmdReplyFormat replyFormat, string helpText, string helpBitMask, AccessRight accessRight)
        {
                this.fwdFrameType = fwdFrameType;
                this.id = id;
                if (idText != null)
                {
                        if (idText.Length == 0)
                        {
                                this.idText = ((int)id).ToString();
                        }
                        else
                        {
                                this.idText = idText;
                        }
                }
                else
                {
                        this.idText = ((int)id).ToString();
                }
                this.gearDeviceType = gearDeviceType;
                this.description = description;
                this.valueName = valueName;
                this.typeCmdGroup = typeCmdGroup;
                this.typeCmdSubGroup = typeCmdSubGroup;
                this.typeCmdMode = typeCmdMode;
                this.valueText = valueText;
                this.replyText = replyText;
                this.replyFormat = replyFormat;
                this.helpText = helpText;
                this.helpBitMask = helpBitMask;
                this.accessRight = accessRight;
        }

        public DaliItemDescriptionItem(ForwardFrameType fwdFrameType, TypeCmdNr id, string idText, GearDeviceType gearDeviceType, string description, string valueName, TypeCmdGroup typeCmdGroup, TypeCmdSubGroup typeCmdSubGroup, TypeCmdMode typeCmdMode, string valueText, string replyText, TypeCmdReplyFormat replyFormat, string helpText, string helpBitMask, AccessRight accessRight, bool queryAnswerExpected, TypeValueFormat valueFormat, byte groupSceneIndex)
            : this(fwdFrameType, id, idText, gearDeviceType, description, valueName, typeCmdGroup, typeCmdSubGroup, typeCmdMode, valueText, replyText, replyFormat, helpText, helpBitMask, accessRight)
        {
            this.queryAnswerExpected = queryAnswerExpected;
            this.valueFormat = valueFormat;
            this.groupSceneIndex = groupSceneIndex;
        }



        public static void InitClass()
        {
                // Builds the list only once; later calls keep it. Each name added here is a key
                // matched in GetDataItemStringObject.
                if (dataItemList == null)
                {
                        dataItemList = new DataItemDiscriptorList();

                        dataItemList.AddItem("command", 75);
                        dataItemList.AddItem("description", 200);
                        dataItemList.AddItem("cmdGroup", 200);
                        dataItemList.AddItem("cmdSubGroup", 200);
                        dataItemList.AddItem("cmdMode", 200);
                        dataItemList.AddItem("valueText", 200);
                        dataItemList.AddItem("replyText", 200);
                        dataItemList.AddItem("replyFormat", 200);
                        dataItemList.AddItem("helpText", 200);
                        dataItemList.AddItem("helpBitMask", 200);
                        dataItemList.AddItem("access", 200);
                }
        }

        public static void FillDataItemDiscriptorListStatic(DataItemDiscriptorList list, bool onlyDefault)
        {
                // Initialises and adds DaliItem's descriptor list, not the dataItemList built by
                // this class's InitClass.
                DaliItem.InitClass();

                list.AddList(DaliItem.dataItemList );
        }


        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
                // Own descriptors are added only for depths 1..deepMax. Child elements are visited
                // whenever deep > 1, at deep - 1, and apply their own depth checks.
                if (deep <= deepMax && deep > 0)
                {
                        FillDataItemDiscriptorListStatic(list, onlyDefault);
                }

                if (deep > 1)
                {
                        if (this.container != null)
                        {
                                foreach (Element e in container)
                                {
                                        e.FillDataItemDiscriptorList(list, onlyDefault, deep - 1, deepMax);
                                }
                        }
                }
        }


        /// <summary>
        /// Maps a descriptor name to the matching field as text. Names outside the switch return
        /// null, with no fallback to the base class.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
                StringObject strObj = null;

                switch (discriptor.Name)
                {
                        case "command":
                        {
                                strObj = new StringObject(this.idText);
                                break;
                        }
                        case "description":
                        {
                                strObj = new StringObject(this.description);
                                break;
                        }
                        case "cmdGroup":
                        {
                                // Enum fields are shown through their ToString name.
                                strObj = new StringObject(typeCmdGroup.ToString());
                                break;
                        }
                        case "cmdSubGroup":
                        {
                                strObj = new StringObject(typeCmdSubGroup.ToString());
                                break;
                        }
                        case "cmdMode":
                        {
                                strObj = new StringObject(typeCmdMode.ToString());
                                break;
                        }
                        case "valueText":
                        {
                                // String fields are wrapped as stored, including null when that
                                // constructor argument was null or the short constructor was used.
                                strObj = new StringObject(valueText);
                                break;
                        }
                        case "replyText":
                        {
                                strObj = new StringObject(replyText);
                                break;
                        }
                        case "replyFormat":
                        {
                                strObj = new StringObject(replyFormat.ToString());
                                break;
                        }
                        case "helpText":
                        {
                                strObj = new StringObject(helpText);
                                break;
                        }
                        case "helpBitMask":
                        {
                                strObj = new StringObject(helpBitMask);
                                break;
                        }
                        case "access":
                        {
                                strObj = new StringObject(accessRight.ToString());
                                break;
                        }
                }

                return strObj;
        }

        /// <summary>
        /// Static and shared by all instances; it stays null until InitClass runs.
        /// </summary>
        public static DataItemDiscriptorList dataItemList = null;
    }
}
