/*
 * Holds a single averagetime value as a String, so a caller that needs a number must parse it; it
 * is null until setAveragetime is called.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 平均交易耗时返回对象
    /// </summary>
    public class AverageJiaoyiObject
    {
        private String averagetime;

        public String getAveragetime()
        {
            return averagetime;
        }

        public void setAveragetime(String averagetime)
        {
            this.averagetime = averagetime;
        }
    }
}
