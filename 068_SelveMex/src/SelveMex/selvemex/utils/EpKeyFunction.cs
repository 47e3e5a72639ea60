using System.Runtime.CompilerServices;

namespace SelveMex.selvemex.utils
{
    /// <summary>
    /// Every member ignores its arguments and returns a constant. Text methods give "" and int
    /// methods give 1, including for null or empty input; Alvorio_ExtECCVerify gives 0.
    /// </summary>
    public class EpKeyFunction
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this call into its caller, so each member stays a
        /// separate call; every method here carries it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Alvorio_GenExtRSAKey(string strenc)
        { return ""; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Alvorio_ExtECCEncrypt(string sessionkey, string encryptpubkey)
        { return ""; }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Alvorio_ECCEncrypt_SM4(string sessionkey, string parameters)
        { return ""; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Alvorio_ECCSignData(string signOrignText, string pin)
        { return ""; }

        /// <summary>
        /// Nothing here checks the signature, so it returns 0 (not verified) for any text, public
        /// key and signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Alvorio_ExtECCVerify(string ciphertextD, string signpubkey, string signE)
        { return 0; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Alvorio_ECCDeccrypt_SM4(string ciphertextD, string sessionkey)
        { return ""; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Alvorio_SM3(string ciphertextD)
        { return ""; }


        /// <summary>
        /// Each self-check returns 1 without running any SM4 or SM2 computation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Alvorio_SM4_Correct_Check()
        { return 1; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Alvorio_SM4_Uniform_Check()
        { return 1; }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Alvorio_SM2_ECCSign_Correct_Check()
        { return 1; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Alvorio_SM2_ECCSign_Uniform_Check()
        { return 1; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Alvorio_SM2_ExtECCEncrypt_Correct_Check()
        { return 1; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Alvorio_SM2_ExtECCEncrypt_Uniform_Check()
        { return 1; }

    }
}
