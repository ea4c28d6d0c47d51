using System;

namespace Professional
{
    /// <summary>
    /// A function found while checking events that are enabled or disabled; two entries are the
    /// same when they name the same function or functions on the same ballasts.
    /// </summary>
    public class CouplerEventBallastList
    {
        public ActionMapping am = null;

        public bool isEqual(ActionMapping parAm, Configuration parCfg)
        {
            return (this.am == parAm) || ((this.am != null) && (parAm != null) && this.am.useSameBallasts(parAm, parCfg));
        }
    }

    /// <summary>
    /// Counts of light-on steps of the PIR and the push-button actions of functions on the same
    /// ballasts; filled by ActionMapping.isValid and checked by Configuration.DataCheckActionMapping.
    /// </summary>
    public class ActionCheck
    {
        public ActionMapping am = null;
        public int pirLightOnCnt = 0;
        public int pushButtonLightOnCnt = 0;

        public bool isEqual(ActionMapping parAm, Configuration parCfg)
        {
            return (this.am == parAm) || ((this.am != null) && (parAm != null) && this.am.useSameBallasts(parAm, parCfg));
        }
    }
}
