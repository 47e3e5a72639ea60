/*
 * Holds a Newtonsoft JArray of questions; getQuestions returns the very instance passed to
 * setQuestions, not a copy.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MatchGongShiApplyRequest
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
