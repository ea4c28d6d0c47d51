/*
 * Display formats for a data item, plain, hex or DALI-specific.
 */
namespace Common
{
    public enum TypeDataItemFormat
    {
        Nothing,
        Hex,
        DaliProcent,
        DaliFadeTime,
        DaliFadeRate
    }
}
