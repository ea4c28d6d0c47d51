/*
 * Identifier strings; ResText switches ResourceManager to its in-memory tables.
 */
namespace SYROVIO.LMS.Localization
{
    public class Const
    {
        public const string ResText = "ResText";
        public const string ResImage = "ResImage";
    }
}
