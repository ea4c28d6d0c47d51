/*
 * Picks which DaliUnit_Base object to create for a unit type: Magic types, Professional types, or
 * a plain base unit.
 */
namespace DaliCommunication
{
    public static class DaliUnit_Helper
    {
        public static DaliUnit_Base CreateDaliUnit(DaliUnit_Base.Unit_Type unitType)
        {
            DaliUnit_Base returnValue = null;

            // Testen ob ein DALI Device erzeugt wird, der das Portmanagment beinhaltet
            switch (unitType)
            {
                case DaliUnit_Base.Unit_Type.CnDaliMagic:
                case DaliUnit_Base.Unit_Type.Magic:
                    returnValue = new DaliUnit.Magic.DaliUnit_Magic();
                    break;

                case DaliUnit_Base.Unit_Type.CnDaliProCont4Solrodor:
                case DaliUnit_Base.Unit_Type.CnDaliProCont4Rtc:
                case DaliUnit_Base.Unit_Type.Professional:
                    returnValue = new DaliUnit.Professional.DaliUnit_Professional_4P_4R();
                    break;

                // Any other type, including enum members added later, falls back to a plain base
                // unit, so this method never returns null.
                default:
                    returnValue = new DaliUnit_Base();
                    break;
            }

            return returnValue;
        }
    }
}
