/*
 * Records one stop function: its name, ballast set, action mapping and stop type. isSame matches
 * all four. It compares the name by string value, and the ballast set and the mapping with ==,
 * which for classes without an overloaded operator means the same instance. A null argument
 * throws.
 */
namespace Professional
{
    using Common;

    public class UnitEventListStopFct
    {
        public string fctName = string.Empty;
        public Usedballasts ub = null;
        public stopType type = stopType.none;
        public ActionMapping am = null;

        public UnitEventListStopFct(ActionMapping parAm, string parFctName, Usedballasts parUb, stopType parType)
        {
            this.fctName = parFctName;
            this.ub = parUb;
            this.type = parType;
            this.am = parAm;
        }

        public bool isSame(UnitEventListStopFct parData)
        {
            return ((((this.fctName == parData.fctName) && (this.ub == parData.ub)) && (this.type == parData.type)) && (this.am == parData.am));
        }

        public enum stopType
        {
            none,
            regulation,
            longTimeRunning,
            longTimeRunningLan,
            longTimeRunningPir,
            longTimeRunningTimer
        }
    }
}
