// Stand-in for the COM certificate control HSICCERTXLib.CertX / CertXClass (a USB-key driver
// control). There is no USB key here: every slot reports no device (an empty serial number).
namespace HSICCERTXLib
{
    public interface CertX
    {
        /// <summary>Serial number of the USB key in the given slot; empty when no key is present.</summary>
        string Alvorio_GetDevSN(int index);
    }

    public class CertXClass : CertX
    {
        public virtual string Alvorio_GetDevSN(int index)
        {
            return "";
        }
    }
}
