/*
 * Describes a condition tied to a coupler unit and one of its events, with a type, a value mask
 * and a generated id, and reads and writes it as a ConditionItem XML element. In XML the coupler
 * is stored by its id and turned back into a Unit through the configuration when read. A copy gets
 * a new id. isValid, isOn and isSame test or compare the type, coupler and event.
 */
namespace Professional {
    using System;
    using System.Windows.Forms;

    public class ConditionItem {
        public enum ConditionType {
            None = 0,
            Switch,
        };
        /*
         * 
         * Lese/Schreibe Professional_v1
         * 
         */
        public void ReadXml_Professional_v1(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig) {
            string txt = string.Empty;
            reader.ReadAttrString("Id", ref id, id);
            // Missing enum attributes fall back to None for the type and to 0 for the event. The
            // Coupler attribute holds a unit id, which is resolved through parConfig.UnitGetById.
            type = (ConditionType)reader.ReadAttrEnum("Type", typeof(ConditionType), (int)ConditionType.None);
            reader.ReadAttrString("Coupler", ref txt, txt);
            coupler = parConfig.UnitGetById(txt);
            couplerState = (CouplerEvent)reader.ReadAttrEnum("CouplerEvent", typeof(CouplerEvent), 0);
        }
        public void WriteXml_Professional_v1(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType) {
            // Unlike the reader, which expects to be placed on the element already, this opens and
            // closes its own ConditionItem element. A missing coupler is written as an empty id.
            // The value mask is not written, so a newly created item read back from this output
            // has mask 0.
            writer.WriteStartElement("ConditionItem");
            writer.WriteAttributeString("Id", this.id);
            writer.WriteAttributeString("Type", this.type.ToString());
            writer.WriteAttributeString("Coupler", (coupler != null) ? coupler.id : "");
            writer.WriteAttributeString("CouplerEvent", couplerState.ToString());
            writer.WriteEndElement();
        }


        private string id = string.Empty;
        private ConditionType type = ConditionType.None;
        private Unit coupler = null;
        private CouplerEvent couplerState = CouplerEvent.None;
        private int conditionValueMask = 0;
        public ConditionItem() {
            Common.Global.data.CreateUniqueId(ref id, Common.Const.CLASS_ID_conditionItem);
        }
        /// <summary>
        /// A copy gets its own new id; Set then copies type, coupler, event and mask.
        /// </summary>
        public ConditionItem(ConditionItem parConditionItem) {
            Common.Global.data.CreateUniqueId(ref id, Common.Const.CLASS_ID_conditionItem);
            this.Set(parConditionItem);
        }
        public void Set(ConditionItem parConditionItem) {
            this.type = parConditionItem.Type;
            this.Coupler = parConditionItem.Coupler;
            this.CouplerState = parConditionItem.CouplerState;
            this.ConditionValueMask = parConditionItem.ConditionValueMask;
        }
        public string Id {
            get {
                return id;
            }
        }

        public ConditionType Type {
            get {
                return this.type;
            }
            set {
                this.type = value;
            }
        }
        public Unit Coupler {
            get {
                return this.coupler;
            }
            set {
                this.coupler = value;
            }
        }
        public CouplerEvent CouplerState {
            get {
                return this.couplerState;
            }
            set {
                this.couplerState = value;
            }
        }
        public int ConditionValueMask {
            get {
                return this.conditionValueMask;
            }
            set {
                this.conditionValueMask = value;
            }
        }

        /// <summary>
        /// Requires a coupler and an event other than None; the type plays no part.
        /// </summary>
        public bool isValid() {
            bool isValid = false;
            if (coupler != null) {
                if (this.couplerState != CouplerEvent.None) {
                    isValid = true;
                }
            }
            return isValid;
        }
        /// <summary>
        /// Only a Switch condition can be on, and only when it has a coupler and its event is On.
        /// </summary>
        public bool isOn() {
            bool isOn = false;
            switch (this.type) {
                case ConditionType.Switch:
                    if (coupler != null) {
                        isOn = (this.couplerState == CouplerEvent.On);
                    }
                    break;
            }
            return isOn;
        }
        /// <summary>
        /// Null never matches. Type and coupler must be equal, with the coupler compared by ==, and
        /// the event is compared only when parCheckEvents is true.
        /// </summary>
        public bool isSame(ConditionItem parConditionItem, bool parCheckEvents) {
            bool isSame = false;
            if (parConditionItem != null) {
                if ((this.type == parConditionItem.Type) && (this.coupler == parConditionItem.Coupler)) {
                    isSame = true;
                    if (parCheckEvents) {
                        isSame = (this.couplerState == parConditionItem.couplerState);
                    }
                }
            }
            return isSame;
        }

    }
}
