namespace qualelia.CaptureCAM.Data
{
    /// <summary>
    /// Why a NoRecords frame has no picture. The AccessDenied* names (read by the player) are
    /// aliases of the NoAccess* names (written here).
    /// </summary>
    public enum NoRecordsType
    {
        NoData = 0,
        NoAccess = 1,
        NoAccessPanic = 2,
        NoPrivacyMaskSupport = 3,
        NoAccessSecondaryAccount = 4,
        EndOfStreamReached = 5,
        AccessDenied = NoAccess,
        AccessDeniedPanic = NoAccessPanic,
        AccessDeniedChannel = NoAccessSecondaryAccount
    }
}
