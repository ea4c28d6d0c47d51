/*
 * Static entry points that run class-level initialisation for the DALI item description centre and
 * DALI items, and shut down the DALI unit centre when the program terminates.
 */
namespace Common
{
    /// <summary>
    /// DaliSystemFunction static functions
    /// </summary>
    public static class DaliSystemFunction
    {
        static DaliSystemFunction()
        {
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public static void Init()
        {
            DaliCommunication.DaliItemDescriptionCenter.InitClass();
            DaliCommunication.DaliItem.InitClass();
        }

        /// <summary>
        /// Terminate
        /// </summary>
        public static void Terminate()
        {
            DaliCommunication.DaliUnitCenter.Terminate();
        }

    }
}
