/*
 * Pairs a command string with a sync flag; the one-argument constructor leaves sync false, while
 * the two-argument one takes it from the caller.
 */
namespace Professional
{
    //-------------------------------------------------------------------
    // class ProfessionalCommand
    //-------------------------------------------------------------------
    public class ProfessionalCommand
    {
        public string cmd = string.Empty;
        public bool sync = false;

        public ProfessionalCommand(string parCmd)
        {
            cmd = parCmd;
            sync = false;
        }

        public ProfessionalCommand(string parCmd, bool parSync)
        {
            cmd = parCmd;
            sync = parSync;
        }
    };
}
