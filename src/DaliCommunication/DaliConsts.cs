/*
 * Defines DALI address, scene and group ranges as byte constants: 64 addresses numbered 0–63, and
 * 16 scenes and 16 groups each numbered 0–15, plus an all-ones byte mask.
 */
namespace DaliCommunication
{
    public class DALIConsts
    {
        public const byte MinAddress = 0;
        public const byte MaxAddress = 63;
        public const byte NumberAddresses = 64;

        public const byte MinScene = 0;
        public const byte MaxScene = 15;
        public const byte NumberScenes = 16;

        public const byte MinGroup = 0;
        public const byte MaxGroup = 15;
        public const byte NumberGroups = 16;

        public const byte MASK = 0xFF;
    }
}
