/*
 * Holds one data string behind a get/set pair, null until setData runs.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TPAssistBidCalObject
    {
        private string data;
        public string getData()
        {
            return data;
        }
        public void setData(string data)
        {
            this.data = data;
        }
    }
}
