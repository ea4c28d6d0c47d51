/*
 * Holds one command as a plain data record: a CMD_ID identifier, the raw command text, and
 * optional port, index, scene, slot, value and name parameters. The constructor and Init set every
 * field to the same defaults, so one instance can be reused by calling Init. The properties store
 * any value as given, with no checks.
 */
using System;

namespace Common.Global
{
    public class ProfessionalCmd
    {

        /// <summary>
        /// The members are in alphabetical order after None, so inserting a name shifts the numeric
        /// value of every later member.
        /// </summary>
        public enum CMD_ID
        {
            None,
            BallastClear,
            BallastDetect,
            BallastDouble,
            BallastSetEnable,
            BallastSetFadeRate,
            BallastSetFadeTime,
            BallastSetGroup_H,
            BallastSetGroup_L,
            BallastSetLevel,
            BallastSetLevelMax,
            BallastSetLevelMin,
            BallastSetLevelPowerOn,
            BallastSetLevelFailure,
            BallastSetScene,
            CouplerClear,
            CouplerDetect,
            CouplerDouble,
            CouplerSetEnable,
            CouplerSetEventList,
            CouplerSetSignal,
            CouplerSetValue,
            Echo,
            Error,
            EventListClear,
            EventListDisable,
            EventListEnable,
            EventListName,
            EventListSetCount,
            EventListSetData,
            EventListSetFreeSlots,
            EventListSetFreeSteps,
            EventListSetId,
            EventListSetPlayPos,
            EventListSetUsedSlots,
            EventListSetUsedSteps,
            EventListStart,
            Invalid,
            ModeNormal,
            ModeSearchBallast,
            ModeSearchCoupler,
            ProcessIdSet,
            ProgressSet,
            VariablesClear,
            VariablesSet,
            XmlDelete,
            XmlRead,
            XmlReset,
            XmlRun,
            XmlWrite,
        }

        /// <summary>
        /// None is set explicitly to 0 so that the default of an unset enum field means no entry
        /// type.
        /// </summary>
        public enum EntryType
        {
            None = 0,
            Port,
            Value,
            String,
            Scene,
            Command,

        }

        /// <summary>
        /// Names the parameter fields of this class, again with None as the zero default.
        /// </summary>
        public enum EntryVar
        {
            None = 0,
            Index,
            Port,
            Scene,
            Slot,
            Name,
            Value,
        }

        #region members

        private string cmd = string.Empty;

        /// <summary>
        /// Every integer parameter starts at -1, and Init resets it to -1, so a new instance and a
        /// reset one look alike.
        /// </summary>
        private int port = -1;
        private int index = -1;
        private int scene = -1;
        private int slot = -1;
        private int value = -1;

        private string name = string.Empty;

        private CMD_ID id = CMD_ID.None;

        #endregion members

        #region constructor

        public ProfessionalCmd()
        {
            Init();
        }

        #endregion constructor

        #region methods

        /// <summary>
        /// Resets all eight fields. A field added to the class must also be reset here, or it keeps
        /// the previous command's value when the instance is reused.
        /// </summary>
        public void Init()
        {
            this.cmd = string.Empty;
            this.id = CMD_ID.None;
            this.index = -1;
            this.name = string.Empty;
            this.port = -1;
            this.scene = -1;
            this.slot = -1;
            this.value = -1;
        }

        #endregion methods

        #region properties

        public string Cmd
        {
            set { this.cmd = value; }
            get { return this.cmd; }
        }

        public int Port
        {
            set { this.port = value; }
            get { return this.port; }
        }

        public int Index
        {
            set { this.index = value; }
            get { return this.index; }
        }

        public int Scene
        {
            set { this.scene = value; }
            get { return this.scene; }
        }

        public int Slot
        {
            set { this.slot = value; }
            get { return this.slot; }
        }

        public int Value
        {
            set { this.value = value; }
            get { return this.value; }
        }

        public string Name
        {
            set { this.name = value; }
            get { return this.name; }
        }

        public CMD_ID Id
        {
            set { this.id = value; }
            get { return this.id; }
        }

        #endregion properties

        #region debug

        /// <summary>
        /// Prints each field with the enum shown by name; for example, Echo with defaults gives
        /// Id(Echo)  Port(-1)  Slot(-1 ) and so on.
        /// </summary>
        public override string ToString()
        {
            return "Id(" + this.id + ")  Port(" + this.port + ")  Slot(" + this.slot + " )  Value(" + this.value + " )  Scene(" + this.scene + " )  Name(" + this.name + " )  Index(" + this.index + " )  Command(" + this.cmd + ") ";
        }

        public void Dump()
        {
        }

        #endregion debug
    }
}
