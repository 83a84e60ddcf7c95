/// <summary>
/// Holds one process-wide boolean switch, false until some caller sets it.
/// </summary>
public static class DBCLogMode {
    static DBCLogMode() {
        Enable = false;
    }

    public static bool Enable { get; set; }
}
