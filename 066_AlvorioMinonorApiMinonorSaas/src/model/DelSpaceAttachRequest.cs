/*
 * Holds creditcode, danweitype and datatype plus a list of attachment strings in attachlist.
 * Values are set through the constructor or the setters and returned unchanged through the
 * getters.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class DelSpaceAttachRequest
    {
        private String creditcode;//统一社会信用
        private String danweitype;//单位类型
        private String datatype;//数据类型
        private List<String> attachlist;//附件集合

        /// <summary>
        /// After this constructor every field, attachlist included, is null until a setter assigns
        /// it.
        /// </summary>
        public DelSpaceAttachRequest() { }

        public DelSpaceAttachRequest(String creditcode, String danweitype, String datatype,List<String> attachlist)
        {
            this.creditcode = creditcode;
            this.danweitype = danweitype;
            this.datatype = datatype;
            // The list reference is stored as passed. Adding or removing items in the caller's
            // list afterwards changes what getAttachlist returns.
            this.attachlist = attachlist;
        }
        public String getCreditcode()
        {
            return creditcode;
        }

        public void setCreditcode(String creditcode)
        {


            this.creditcode = creditcode;
        }
        public String getDanweitype()
        {
            return danweitype;
        }

        public void setDanweitype(String danweitype)
        {


            this.danweitype = danweitype;
        }

        public String getDatatype()
        {
            return datatype;
        }

        public void setDatatype(String datatype)
        {


            this.datatype = datatype;
        }
        public List<String> getAttachlist()
        {
            return attachlist;
        }

        public void setAttachlist(List<String> attachlist)
        {


            this.attachlist = attachlist;
        }

    }
}
