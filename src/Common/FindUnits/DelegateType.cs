/*
 * Identifies which kind of step callback is being reported; members take values 0 upward in
 * declaration order.
 */
namespace Common.FindUnits
{
    public enum DelegateType
    {
        PortAddressOccupied,
        PortAddressShared,
        PreControllerFound,
        PostControllerFound,
        PortError,
        PortWarning,
        PortRetry,
        PortClearOnRandomize,
        PortFinished,
        ScanPortData,
        StartScanUnitData,
        ScanUnitData,
        ScanPortAddressOccupied,
        ScanPreControllerFound,
        ScanPostControllerFound,
        FinishScanUnitData,
        PortScanFinished,
        ReadPortData,
        StartReadUnitData,
        ReadUnitData,
        FinishReadUnitData,
        PortCompleted,
        MergeData,
        SearchDone,
        /// <summary>
        /// Equals 24, the number of members above it; new members must be added above this one to
        /// keep that true.
        /// </summary>
        NUMBER_DELEGATES
    }
}
