/*
 * Holds one public string constant, ResDocking, whose value matches its name.
 */
namespace WeifenLuo.WinFormsUI.Docking.Definition
{
    public class Const
    {
        // ResourceManger
        public const string ResDocking = "ResDocking";
    }
}
