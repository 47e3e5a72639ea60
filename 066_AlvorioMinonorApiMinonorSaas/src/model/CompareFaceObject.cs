/*
 * Wraps one face comparison result, stored as a string rather than a bool, behind a getter and
 * setter.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class CompareFaceObject
    {
        /// <summary>
        /// 结果true或false
        /// </summary>
        private string result;

        public string getResult()
        {
            return result;
        }

        public void setResult(string result)
        {
            this.result = result;
        }
    }
}
