/*
 * Enumerates database provider kinds as byte values, with Null as zero.
 */
namespace DataBaseInterFace
{
    public enum DbProviderType : byte
    {
        Null = 0,
        SqlServer = 1,
        MySql = 2,
        SQLite = 3,
        SQLite_Mem = 4,
        Oracle = 5
    }
}
