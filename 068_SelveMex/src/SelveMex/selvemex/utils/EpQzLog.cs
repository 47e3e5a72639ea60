namespace SelveMex.selvemex.utils
{
    /// <summary>
    /// Signing log entry ActionImpl keeps (orginalLog); nothing reads or writes its members.
    /// </summary>
    public class EpQzLog
    {
    }
}
