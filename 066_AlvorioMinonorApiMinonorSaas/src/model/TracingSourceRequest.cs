/*
 * Names a target by targettable and targetfield for a source-tracing request, with get/set pairs
 * for both strings.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TracingSourceRequest
    {
        /// <summary>
        /// Leaves both strings null; the two-argument constructor below fills them in one step
        /// instead of two setter calls.
        /// </summary>
        public TracingSourceRequest()
        {
        }
        public TracingSourceRequest(string targettable, string targetfield)
        {
            this.targettable = targettable;
            this.targetfield = targetfield;
        }
        private string targettable;
        private string targetfield;

        public string getTargettable()
        {
            return this.targettable;
        }

        public void setTargettable(string targettable)
        {
            this.targettable = targettable;
        }

        public string getTargetfield()
        {
            return this.targetfield;
        }

        public void setTargetfield(string targetfield)
        {
            this.targetfield = targetfield;
        }
    }
}
