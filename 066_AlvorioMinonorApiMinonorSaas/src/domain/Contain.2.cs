/*
 * Pairs a name string with a contain string; the field contain differs from the class name Contain
 * only by case, which C# allows.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class Contain
    {
        private string name;
        private string contain;
        public string getName()
        {
            return name;
        }

        public void setName(string name)
        {
            this.name = name;
        }

        public string getContain()
        {
            return contain;
        }

        public void setContain(string contain)
        {
            this.contain = contain;
        }
    }
}
