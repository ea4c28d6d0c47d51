/*
 * Carries one event or selection payload between parts of the program. The payload holds an event
 * type, optional references to an action mapping, room, unit or group, a typed value and four
 * untyped data slots. Set copies every field from another instance, including its ObjectId, so
 * IsEqual then treats the two as equal; CreateObjectId draws a fresh id to separate them again.
 * GetObject, GetName and isSame pick the referenced object by a Professional.DataType, while
 * SetValue stores an object into the matching slot by its runtime type.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Common.Global
{
    /// <summary>
    /// Each instance gets an ObjectId from data.GetNextObjectID() as soon as it is constructed,
    /// whichever constructor is used.
    /// </summary>
    public class DataInfo
    {

        /// <summary>
        /// Handler signatures for subscribers to DataInfo notifications, one with EventArgs and one
        /// with the sender only.
        /// </summary>
        public delegate void DataInfoInvokeHandler(DataInfo sender, EventArgs e);
        public delegate void DataInfoInvokeHandlerEx(DataInfo sender);
        /// <summary>
        /// Flags enum: members are single bits so they can be combined, and None is the empty set.
        /// </summary>
        [FlagsAttribute]
        public enum DataFormat
        {
            None    = 0b_0000_0000,
            Percent = 0b_0000_0001,
        }
         public enum Events
        {
            None                   = 0,
            Added                  = 100,
            AssigmentChanged       = 110,
            AssigmentChanging      = 120,
            ClearLayout            = 300,
            CompareBallastsScanned = 310,
            CompareCouplersScanned = 320,
            CompareInstallation    = 330,
            CompareStart           = 340,
            ConfigLoaded           = 350,
            ControllerState        = 360,
            CrashRestoreStart      = 370,
            CrashRestoreStop       = 380,
            DaliResourceCalc       = 400,
            DaliResourceChanged    = 410,
            DeviceConnected        = 420,
            DeviceDisconnected     = 430,
            DocumentChanged        = 440,
            FirmwareCheck          = 600,
            FirmwareVersionInvalid = 610,
            MeasureSetPoint        = 1300,
            NameChanged            = 1400,
            NewConfiguration       = 1410,
            Progress               = 1600,
            Refresh                = 1800,
            Removed                = 1810,
            ReportClear            = 1820,
            Selected               = 1900,
            TreeSelected           = 2000,
            TreeSelectedMultiple    = 2010,
            ValueChanged           = 2200,
        }

        public enum ProgressMode
        {
            Close = 0,
            Create = 1,
            Maximum = 2,
            Start = 3,
            Step = 4,
            Prepare = 5,
        }

        // constructors
        public DataInfo()
        {
        }

        public double DataDouble
        {
            get { return dataDouble; }
            set { dataDouble = value; }
        }

        private double dataDouble;

        public string Element
        {
            get { return element; }
            set { element = value; }
        }

        private string element = String.Empty;

        /// <summary>
        /// Only the event type is set here; ObjectId still comes from its field initializer and all
        /// object references stay null.
        /// </summary>
        public DataInfo(Events parEventType)
        {
            EventType = parEventType;
        }

        /// <summary>
        /// Copies every payload field from di, including ObjectId, EventType and ForceSend.
        /// Referenced objects are assigned, not cloned, so changes made through di's Room or Unit
        /// show up in both instances. A null di leaves this instance unchanged.
        /// </summary>
        public void Set(DataInfo di)
        {
            if (di != null)
            {
                ActionMapping = di.ActionMapping;
                EventType = di.EventType;
                Element   = di.Element;
                ForceSend = di.ForceSend;
                Data1 = di.Data1;
                Data2 = di.Data2;
                Data3 = di.Data3;
                Data4 = di.Data4;
                DataDouble = di.DataDouble;
                ObjectId = di.ObjectId;
                TypeInfo = di.TypeInfo;
                valueString = di.valueString;
                val = di.Val;
                Action = di.Action;
                Room = di.Room;
                Unit = di.Unit;
                Group = di.Group;
            }
        }

        public Boolean ForceSend
        {
            get { return forceSend; }
            set { forceSend = value; }
        }

        private Boolean forceSend = false;

        public Events EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }

        public Professional.DataType TypeInfo
        {
            get { return typeInfo; }
            set { typeInfo = value; }
        }

        public object Val
        {
            get { return val; }
            set { val = value; }
        }

        public string ValueString
        {
            get { return valueString; }
            set { valueString = value; }
        }

        public Professional.Room Room
        {
            get { return room; }
            set { room = value; }
        }

        public Professional.Unit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public Professional.Group Group
        {
            get { return group; }
            set { group = value; }
        }

        public Professional.action Action
        {
            get { return action; }
            set { action = value; }
        }

        public Professional.ActionMapping ActionMapping
        {
            get { return actionMapping; }
            set { actionMapping = value; }
        }

        public object Data1
        {
            get { return data1; }
            set { data1 = value; }
        }

        public object Data2
        {
            get { return data2; }
            set { data2 = value; }
        }

        public object Data3
        {
            get { return data3; }
            set { data3 = value; }
        }

        public object Data4
        {
            get { return data4; }
            set { data4 = value; }
        }

        public uint ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }




        /// <summary>
        /// Replaces the id assigned at construction or copied by Set with the next one from
        /// data.GetNextObjectID(); after b.Set(a), calling b.CreateObjectId() makes a.IsEqual(b)
        /// false again.
        /// </summary>
        public void CreateObjectId()
        {
            ObjectId = data.GetNextObjectID();
        }


        // property value
        private Events eventType = Events.None;
        private Professional.DataType typeInfo = Professional.DataType.None;
        private Object val = null;
        private string valueString = String.Empty;
        private Professional.Room room = null;
        private Professional.Unit unit = null;
        private Professional.Group group = null;
        private Professional.action action = null;
        private Professional.ActionMapping actionMapping = null;
        /// <summary>
        /// The initializer calls data.GetNextObjectID() once per instance, before any constructor
        /// body runs; Set and CreateObjectId may overwrite the value later.
        /// </summary>
        private uint objectId = data.GetNextObjectID();

        private Object data1 = null;
        private Object data2 = null;
        private Object data3 = null;
        private Object data4 = null;

        /// <summary>
        /// Identity test by ObjectId alone, with payload fields ignored, so two instances holding
        /// different rooms but the same id compare equal.
        /// </summary>
        public bool IsEqual(DataInfo parDi)
        {
            return ObjectId == parDi.ObjectId;
        }

        /// <summary>
        /// Chooses which reference to compare from parDi's typeInfo, not this instance's. For
        /// example, if parDi.typeInfo is Room, only the room fields are compared and differences in
        /// Unit or Group are ignored. A type that is none of the three and not a unit per
        /// Professional.Unit.IsUnit yields false. Expects a non-null parDi.
        /// </summary>
        public Boolean isSame(DataInfo parDi)
        {
            Boolean retval = false;
            switch (parDi.typeInfo)
            {
                case Professional.DataType.ActionMapping:
                    retval = (parDi.actionMapping == actionMapping);
                    break;
                case Professional.DataType.Group:
                    retval = (parDi.group == group);
                    break;
                case Professional.DataType.Room:
                    retval = (parDi.room == room);
                    break;
                default:
                    if (Professional.Unit.IsUnit(parDi.typeInfo))
                    {
                        retval = (parDi.unit == unit);
                    }
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Returns the reference matching parType, or null if it is unset. Any other parType yields
        /// Unit when it is set and Unit.IsUnit() holds; unlike GetName, the unit check here tests
        /// the stored unit rather than parType.
        /// </summary>
        public Object GetObject( Professional.DataType parType)
        {
            Object retVal = null;
            switch (parType)
            {
                case Professional.DataType.ActionMapping: 
                    retVal = ActionMapping;
                    break;
                case Professional.DataType.Group:
                    retVal = Group;
                    break;
                case Professional.DataType.Room:
                    retVal =Room;
                    break;
                default:
                    if (Unit != null)
                    {
                        if (Unit.IsUnit())
                        {
                            retVal =Unit;
                        }
                    }
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the name of the object selected by parType. It returns String.Empty when that
        /// object is null or when parType is neither ActionMapping, Group nor Room and not a unit
        /// type.
        /// </summary>
        public String GetName(Professional.DataType parType)
        {
            String retVal = String.Empty;
            switch (parType)
            {
                case Professional.DataType.ActionMapping:
                    if (ActionMapping != null)
                    {
                        retVal = ActionMapping.Name;
                    }
                    break;
                case Professional.DataType.Group:
                    if (Group != null)
                    {
                        retVal = Group.Name;
                    }
                    break;
                case Professional.DataType.Room:
                    if (Room != null)
                    {
                        retVal = Room.Name;
                    }
                    break;
                default:
                    if (Professional.Unit.IsUnit(parType) && Unit != null)
                    {
                        retVal = Unit.Name;
                    }
                    break;
            }
            return retVal;
        }


        /// <summary>
        /// Routes parData into the slot whose type equals its exact runtime type. A subclass
        /// instance, any other type, or null matches none of the checks and is ignored. Unit, Group
        /// and Room are written straight to their fields while ActionMapping goes through its
        /// property; TypeInfo is left unchanged.
        /// </summary>
        public void SetValue(Object parData)
        {
            if (parData != null)
            {
                if (parData.GetType() == typeof(Professional.ActionMapping))
                {
                    ActionMapping = (Professional.ActionMapping)parData;
                }

                if (parData.GetType() == typeof(Professional.Unit))
                {
                    unit = (Professional.Unit)parData;
                }

                if (parData.GetType() == typeof(Professional.Group))
                {
                    group = (Professional.Group)parData;
                }

                if (parData.GetType() == typeof(Professional.Room))
                {
                    room = (Professional.Room)parData;
                }
            }
        }


    }



}
