// Missing own code of NorvoBex: facade members other parts call on AlvoRioCA (038's machine key,
// 061's Shanghai CA subject, 095's PIN check) that the facade file does not hold.
using System;
using System.Management;

public partial class AlvoRioCA
{
    /// <summary>Serial number of the main board from WMI; empty when WMI gives none.</summary>
    public static string GetMotherBoardSerialNumber()
    {
        try
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard"))
            {
                foreach (ManagementObject mo in searcher.Get())
                {
                    if (mo["SerialNumber"] != null)
                        return mo["SerialNumber"].ToString().Trim();
                }
            }
        }
        catch (Exception)
        {
        }
        return "";
    }

    /// <summary>The certificate's subject, read through the provider's GetCertDN.</summary>
    public static string GetCertSubject()
    {
        return cABase.GetCertDN("SUBJECT");
    }

    /// <summary>
    /// Checks the key's PIN in the native AlvoRioCA.Dll: 1 correct, 0 wrong, 2 locked.
    /// </summary>
    public static int Ep_CheckUserPin(string strPin)
    {
        return NorvoBex._CppAlvorioCA.NativeMethods.Ep_CheckUserPin(strPin);
    }
}
