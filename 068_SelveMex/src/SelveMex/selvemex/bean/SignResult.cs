namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// Result of a signing: status 1 when signed; value is the Base64 signature, or a
    /// List&lt;QRInfo.SignatureObject&gt; for a batch.
    /// </summary>
    public class SignResult
    {
        public int status;
        public object value;

        public SignResult()
        {
        }

        public SignResult(int status, object value)
        {
            this.status = status;
            this.value = value;
        }
    }
}
