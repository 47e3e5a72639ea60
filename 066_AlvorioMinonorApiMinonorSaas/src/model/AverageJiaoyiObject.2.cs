/*
 * Holds one averagetime string behind a get/set pair; it is null until setAveragetime is called.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class AverageJiaoyiObject
    {
        private string averagetime;

        public string getAveragetime()
        {
            return averagetime;
        }
        public void setAveragetime(string averagetime)
        {
            this.averagetime = averagetime;
        }
    }
}
