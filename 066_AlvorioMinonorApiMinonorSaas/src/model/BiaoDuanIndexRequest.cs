/*
 * Pairs two String values, biaoduaninfo and indicators, set together by the two-argument
 * constructor or separately by setters. Each is kept as one opaque String, so any structure inside
 * it must be built by the caller and is not checked here.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 标段指标请求参数
    /// </summary>
    public class BiaoDuanIndexRequest
    {
        private String biaoduaninfo;
        private String indicators;

        public BiaoDuanIndexRequest() { }

        public BiaoDuanIndexRequest(
            String biaoduaninfo,
            String indicators)
        {
            this.biaoduaninfo = biaoduaninfo;
            this.indicators = indicators;
        }

        public String getBiaoduaninfo()
        {
            return biaoduaninfo;
        }

        public void setBiaoduaninfo(String biaoduaninfo)
        {
            this.biaoduaninfo = biaoduaninfo;
        }

        public String getIndicators()
        {
            return indicators;
        }

        public void setIndicators(String indicators)
        {
            this.indicators = indicators;
        }
    }
}
