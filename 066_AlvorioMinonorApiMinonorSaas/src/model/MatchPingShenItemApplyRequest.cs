using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// Questions for review-item matching (asynchronous apply), read by LLMService.matchPingShenItemApply.
    /// </summary>
    public class MatchPingShenItemApplyRequest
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
