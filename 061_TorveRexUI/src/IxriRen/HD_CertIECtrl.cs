namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// Calls into a native library; the DLL loads on first call, and DllNotFoundException is thrown
    /// then if it is missing.
    /// </summary>
    public class HD_CertIECtrl
    {
        [System.Runtime.InteropServices.DllImport("HD_CertIECtrl.dll")]
        public static extern bool HD_RegisterAllCertToIE();
        [System.Runtime.InteropServices.DllImport("HD_CertIECtrl.dll")]
        public static extern bool HD_DeleteAllCertFrIE();
        [System.Runtime.InteropServices.DllImport("HD_CertIECtrl.dll")]
        public static extern bool HD_CheckKeyCertFrIE();
    }
}
