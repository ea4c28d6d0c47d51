/*
 * Lists the groups a command can belong to, numbered implicitly from None at 0 to QueryCoupler at
 * 16. So default(TypeCmdSubGroup) is None, and inserting a member renumbers every member after it.
 */
namespace DaliCommunication
{
    // The Subgroup of the cmd
    public enum TypeCmdSubGroup
    {
        None,
        DirectArcPowerControl,
        IndirectArcPowerControl,
        GeneralConfiguration,
        ArcPowerParametersSettings,
        SystemParametersSettings,
        QueryRelatedToStatusInformation,
        QueryRelatedToArcPowerParameterSettings,
        QueryRelatedToSystemParameterSettings,
        ApplicationExtended,
        TerminateSpecialProcesses,
        DownloadInformationToTheDTR,
        Addressing,
        ExtendedSpecial,
        Unknown,
        Coupler,
        QueryCoupler
    };
}
