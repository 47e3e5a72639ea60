/*
 * Pairs one targetfield string with the list of TracingSourceInfo entries for it, both exposed
 * through get/set pairs.
 */
using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TracingSourceObject
    {
        private string targetfield;
        /// <summary>
        /// No list is created here, so sourceInfos stays null until setSourceInfos is called.
        /// </summary>
        private List<TracingSourceInfo> sourceInfos;

        public string getTargetfield()
        {
            return this.targetfield;
        }

        public void setTargetfield(string targetfield)
        {
            this.targetfield = targetfield;
        }

        public List<TracingSourceInfo> getSourceInfos()
        {
            return this.sourceInfos;
        }

        public void setSourceInfos(List<TracingSourceInfo> sourceInfos)
        {
            this.sourceInfos = sourceInfos;
        }
    }
}
