// Alvorio.ZTB.QingBiao: the credential item types (NetZiLiao codes) that 061's
// material selector compares by name (YeJiType.A202.ToString() == the row's Type). Only the members
// called; the numbers are chosen (only the names are compared).
namespace Alvorio.ZTB.QingBiao
{
    public enum YeJiType
    {
        /// <summary>A project manager's performance record.</summary>
        A202 = 202,
        /// <summary>Certificates (各类证书) of kinds 702, 703 and 799.</summary>
        A702 = 702,
        A703 = 703,
        A799 = 799
    }
}
