/*
 * Holds a questions JArray; the setter stores the reference given, so later changes by the caller
 * show through getQuestions.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchPingShenItemRequest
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
