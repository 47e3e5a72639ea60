using System.Collections.Generic;

namespace alnedor.Business.Vo
{
    /// <summary>
    /// Signature response for the remove-sign scenario: ScanQRHelper reads signValueResults and
    /// pubCert and needs a non-blank first result.
    /// </summary>
    public class SignValueListVo : HttpBaseModelVo
    {
        public string algorithm;

        public string caOrgType;

        public string pubCert;

        public string signOriVal;

        public string signatureValue;

        public string signatureValueList;

        /// <summary>
        /// Starts as an empty list, so a freshly constructed instance reports Count 0 rather than
        /// null.
        /// </summary>
        public List<string> signValueResults = new List<string>();
    }
}
