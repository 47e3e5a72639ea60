// The bid-file (TB file) option enums of AlvorioCAType that the area
// parts (017-035, 045), 061's TBCABase, 081's MNJM2Form and 088's SimulateDecrypt pass to the
// facade, ComFunction and the CA classes. Written from those callers: only the names they use; the
// numbers follow the values the callers write as numbers ("EncryMode"/"EnvelopeAlgorithm" 1 or, with
// the SM algorithm, 3; "Digest" 3 for SM3; a file with no HashType reads as 0).
namespace NorvoBex
{
    public partial class AlvorioCAType
    {
        /// <summary>
        /// Digest of a bid file, a text or the machine key (ComFunction.HashString/HashFile,
        /// AlvoRioCA.GetCurrentMachineKey/SignFile). 0, the mode of files that name no HashType, is
        /// SHA1 like AlvoRioCA.HashFile; TBHashForCommon is MD5 like the machine key of
        /// AlvoRioCA.GetCurrentMachineKey().
        /// </summary>
        public enum EpCreateTBFileHashMode
        {
            TBHashForCommon = 1,
            myEpCreateTBFileHashModeSHA256 = 2,
            HASHMODE_SM3 = 3
        }

        /// <summary>Symmetric algorithm of a bid file ("EncryMode"); Item3 is the SM algorithm.</summary>
        public enum EpCreateTBFileAlgorithm
        {
            Item3 = 3
        }

        /// <summary>Algorithm of the digital envelope ("EnvelopeAlgorithm"); Item3 is the SM algorithm.</summary>
        public enum EpCreateTBFileEnvelopeAlgorithm
        {
            Item3 = 3
        }

        /// <summary>
        /// How the session key is kept ("CryptType"). Callers give it only as a number and send its
        /// text, which stays the number.
        /// </summary>
        public enum EpCreateTBFileSKCryptType
        {
        }

        /// <summary>Which original file of a version-4.0 bid file is decrypted.</summary>
        public enum EpCreateTBFileOrgFileType
        {
            TBFileElectronFile = 0,
            TBFileTransactionInstruct = 1
        }
    }
}
