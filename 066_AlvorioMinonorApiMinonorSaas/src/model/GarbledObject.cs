/*
 * Groups three strings, sentence, position and value, each behind its own get/set pair. position
 * is kept as a string, so any numeric use needs parsing by the caller, and all three start null.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class GarbledObject
    {
        private string sentence;
        private string position;
        private string value;
        public string getSentence()
        {
            return sentence;
        }
        public void setSentence(string sentence)
        {
            this.sentence = sentence;
        }
        public string getPosition()
        {
            return position;
        }
        public void setPosition(string position)
        {
            this.position = position;
        }
        public string getValue()
        {
            return value;
        }
        public void setValue(string value)
        {
            this.value = value;
        }
    }
}
