namespace Alvorio.Data {
    /// <summary>
    /// Sqlite has value zero, so an unassigned ProviderType means Sqlite.
    /// </summary>
    public enum ProviderType {
        Sqlite,
        Access2007,
        // Names the area plug-ins use for the same providers (another version's spelling), joined as aliases.
        SQLite = Sqlite,
        Access = Access2007,
        /// <summary>The project's .db3 (SQLite) database, as 030's ProjectFileInfo names it.</summary>
        DB = Sqlite,
        ACCESS2007 = Access2007,
        /// <summary>The older Access (.mdb) provider name (031); the Access provider opens .mdb files too.</summary>
        Jet = Access2007,
        SQLITE = Sqlite,
        /// <summary>SQL Server, which no project database here uses (value chosen, apart from the others).</summary>
        SqlServer = 2
    }
}
