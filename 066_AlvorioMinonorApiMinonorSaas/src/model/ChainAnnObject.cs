/*
 * Holds one page of GongGaoInfo items together with totalpage and totalcount, each set and read
 * through its own accessor pair.
 */
using Alvorio.Minonor.Api.MinonorSaas.domain;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 公告查询返回对象
    /// </summary>
    public class ChainAnnObject
    {
        //公告集合
        private List<GongGaoInfo> gonggao;
        //总页数
        private int totalpage;
        //总条数
        private int totalcount;

        /// <summary>
        /// Returns the stored list itself, not a copy, so adding or removing items through the
        /// result changes this object. It is null until setGonggao runs.
        /// </summary>
        public List<GongGaoInfo> getGonggao()
        {
            return gonggao;
        }

        public void setGonggao(List<GongGaoInfo> gonggao)
        {
            this.gonggao = gonggao;
        }

        public int getTotalpage()
        {
            return totalpage;
        }

        public void setTotalpage(int totalpage)
        {
            this.totalpage = totalpage;
        }

        public int getTotalcount()
        {
            return totalcount;
        }

        public void setTotalcount(int totalcount)
        {
            this.totalcount = totalcount;
        }
    }

}
