namespace Alvorio.Data {
    /// <summary>
    /// Sqlite has value zero, so an unassigned ProviderType means Sqlite.
    /// </summary>
    public enum ProviderType {
        Sqlite,
        Access2007
    }
}
