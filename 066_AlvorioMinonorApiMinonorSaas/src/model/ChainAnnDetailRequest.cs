/*
 * Holds one String, gonggaoguid, set through its setter after the default constructor; until then
 * getGonggaoguid returns null.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 查询公告详细请求参数
    /// </summary>
    public class ChainAnnDetailRequest
    {
        private String gonggaoguid;

        public String getGonggaoguid()
        {
            return gonggaoguid;
        }

        public void setGonggaoguid(String gonggaoguid)
        {
            this.gonggaoguid = gonggaoguid;
        }
    }
}
