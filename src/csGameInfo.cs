/// <summary>
/// Holds one status record, created with the object and never replaced.
/// </summary>
public class csGameInfo {
    private csStatusInfo _statusInfo = new csStatusInfo();

    public csStatusInfo StatusInfo {
        get { return _statusInfo; }
    }
}
