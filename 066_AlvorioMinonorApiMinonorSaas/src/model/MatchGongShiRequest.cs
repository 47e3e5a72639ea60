/*
 * Holds a Newtonsoft JArray of questions by reference, null until setQuestions supplies one.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchGongShiRequest
    {
        private JArray questions;
        public JArray getQuestions()
        {
            return questions;
        }
        public void setQuestions(JArray questions)
        {
            this.questions = questions;
        }
    }
}
