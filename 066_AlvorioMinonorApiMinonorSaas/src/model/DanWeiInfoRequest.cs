/*
 * Holds a paged query keyed by creditcode, danweitype and datatype. first and pagesize are plain
 * ints and orderlst is a list of Order. Values come in through the six-argument constructor or the
 * setters and go out unchanged through the getters.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public  class DanWeiInfoRequest
    {
        private String creditcode;//统一社会信用
        private String danweitype;//单位类型
        private String datatype;//数据类型
        private int first;//起始数
        private int pagesize;//数据条数
        /// <summary>
        /// The list is stored by reference, not copied. Changes the caller later makes to it show
        /// through getOrderlst.
        /// </summary>
        private List<Order> orderlst;//排序

        /// <summary>
        /// With this constructor the strings and orderlst stay null and first and pagesize stay 0
        /// until set. No setter checks for negative values.
        /// </summary>
        public DanWeiInfoRequest(){}

        public DanWeiInfoRequest(String creditcode,String danweitype,String datatype,int first,int pagesize,List<Order> orderlst){
			this.creditcode=creditcode;
			this.danweitype=danweitype;
			this.datatype=datatype;
			this.first=first;
			this.pagesize=pagesize;
			this.orderlst=orderlst;
		}
        public String getCreditcode() {
            return creditcode;
        }

        public void setCreditcode(String creditcode) {
			
			
            this.creditcode = creditcode;
        }
        public String getDanweitype() {
            return danweitype;
        }

        public void setDanweitype(String danweitype)
        {


          this.danweitype = danweitype;
        }

        public String getDatatype() {
            return datatype;
        }

        public void setDatatype(String datatype)
        {


          this.datatype = datatype;
        }

        public int getFirst() {
            return first;
        }

        public void setFirst(int first)
        {


          this.first = first;
        }
        public int getPagesize() {
            return pagesize;
        }

        public void setPagesize(int pagesize)
        {


          this.pagesize = pagesize;
        }
        public List<Order> getOrderlst() {
            return orderlst;
        }

        public void setOrderlst(List<Order> orderlst)
        {


          this.orderlst = orderlst;
        }
        
    }
}
