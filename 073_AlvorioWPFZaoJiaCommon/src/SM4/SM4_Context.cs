namespace Alvorio.WPF.ZaoJia.Common.SM4
{
    /// <summary>
    /// SM4 context: mode (SM4.SM4_ENCRYPT / SM4.SM4_DECRYPT), round keys, and whether PKCS7 padding is used.
    /// </summary>
    public class SM4_Context
    {
        public int mode;
        public long[] sk;
        public bool isPadding;

        public SM4_Context()
        {
            this.mode = 1;
            this.isPadding = true;
            this.sk = new long[32];
        }
    }
}
