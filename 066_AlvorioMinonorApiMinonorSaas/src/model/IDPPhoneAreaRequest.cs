/*
 * Carries one phone string, given either to the one-argument constructor or to setPhone.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class IDPPhoneAreaRequest
    {
        private string phone;

        /// <summary>
        /// Leaves phone null until setPhone runs.
        /// </summary>
        public IDPPhoneAreaRequest()
        {

        }

        public IDPPhoneAreaRequest(string phone)
        {
            this.phone = phone;
        }


        public string getPhone()
        {
            return phone;
        }
        public void setPhone(string phone)
        {
            this.phone = phone;
        }
    }
}
