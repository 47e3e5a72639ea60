/*
 * Holds the values for a batch similarity request: the biaoduanguid, sim and para_sim strings and
 * a list of DanWeiInfo. They sit behind get/set pairs and can be given at construction or one by
 * one.
 */
using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class SimilarityBatchRequest
    {
        /// <summary>
        /// Leaves every field null until the setters are called.
        /// </summary>
        public SimilarityBatchRequest()
        {
        }
        /// <summary>
        /// The list is stored as the same reference the caller passed, so later additions or
        /// removals on it show up in this request.
        /// </summary>
        public SimilarityBatchRequest(string biaoduanguid, string sim, string para_sim,
            List<DanWeiInfo> danweiinfos)
        {
            this.biaoduanguid = biaoduanguid;
            this.sim = sim;
            this.para_sim = para_sim;
            this.danweiinfos = danweiinfos;
        }

        private string biaoduanguid;
        /// <summary>
        /// sim and para_sim are held as text; nothing here parses or range-checks them.
        /// </summary>
        private string sim;
        private string para_sim;
        private List<DanWeiInfo> danweiinfos;

        public string getBiaoduanguid()
        {
            return this.biaoduanguid;
        }

        public void setBiaoduanguid(string biaoduanguid)
        {
            this.biaoduanguid = biaoduanguid;
        }

        public List<DanWeiInfo> getDanweiinfos()
        {
            return this.danweiinfos;
        }

        public void setDanweiinfos(List<DanWeiInfo> danweiinfos)
        {
            this.danweiinfos = danweiinfos;
        }

        public string getSim()
        {
            return this.sim;
        }

        public void setSim(string sim)
        {
            this.sim = sim;
        }

        public string getPara_sim()
        {
            return this.para_sim;
        }

        public void setPara_sim(string para_sim)
        {
            this.para_sim = para_sim;
        }
    }
}
