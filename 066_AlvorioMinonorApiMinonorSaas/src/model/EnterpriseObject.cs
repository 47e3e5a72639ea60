/*
 * Holds one page of a list result: the totalCount and totalPage strings plus a list of
 * EnterpriseList entries, each read and written through its getter and setter.
 */
using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class EnterpriseObject
    {
        /// <summary>
        /// Both counts are strings, so a caller that needs arithmetic must parse them, and a null
        /// or non-numeric value passes through unchecked.
        /// </summary>
        private string totalCount;//总条数

        public string getTotalCount()
        {
            return totalCount;
        }

        public void setTotalCount(string totalCount)
        {
            this.totalCount = totalCount;
        }

        private string totalPage;//总页数

        public string getTotalPage()
        {
            return totalPage;
        }

        public void setTotalPage(string totalPage)
        {
            this.totalPage = totalPage;
        }

        private List<EnterpriseList> enterpriseLists;//企业列表

        public List<EnterpriseList> getEnterpriseLists()
        {
            return enterpriseLists;
        }

        public void setEnterpriseLists(List<EnterpriseList> enterpriseLists)
        {
            this.enterpriseLists = enterpriseLists;
        }

    }
}
