// The one-argument SignFile that 030's GenTouBiaoFile (DQSytaVik) calls on
// the AlvoRioCA facade: the file signed with the default digest (0, as 034's bid form passes it).
public partial class AlvoRioCA
{
    /// <summary>Signs the file with the default digest.</summary>
    public static string SignFile(string strFileName)
    {
        return SignFile(strFileName, (short)0);
    }
}
