namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// Bank line-number (hanghao) lookup request, by bank name; the reply fills
    /// IDPBidinfoAwardinfoObject.hanghao.
    /// </summary>
    public class IDPBidinfoAwardinfoRequest
    {
        private string bankname;

        public string getBankname()
        {
            return bankname;
        }
        public void setBankname(string bankname)
        {
            this.bankname = bankname;
        }
    }
}
