namespace VerifyStamp
{
    /// <summary>One signature of the PDF as FormMain read it.</summary>
    public class P7Mess
    {
        private readonly string p7;
        private readonly string integrity;

        public P7Mess(string p7, string integrity)
        {
            this.p7 = p7;
            this.integrity = integrity;
        }

        public string getP7() { return p7; }
        public string getIntegrity() { return integrity; }
    }
}
