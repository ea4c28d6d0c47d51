/*
 * Byte result codes: progress values 0 to 5, Finish at 0x0A, then error codes from 0x0B to 0x13.
 */
namespace DaliCommunication
{
    public enum TypeAddressingResult : byte
    {
        Nothing,
        See,
        SeeMulti,
        SetAddress,
        MultiAddress,
        FoundAddress,
        /// <summary>
        /// Members after Finish take 0x0B upward, so inserting one renumbers later codes.
        /// </summary>
        Finish = 0x0A,
        ErrorMultiRandom,
        ErrorMissingDevice,
        ErrorAppearanceDevice,
        ErrorDali,
        ErrorNoDaliVoltage,
        ErrorTryAgain,
        ErrorBrokenBallast,
        ErrorMoreThan64Ballast,
        ErrorMoreThan64BallastClearShortAddress
    }
}
