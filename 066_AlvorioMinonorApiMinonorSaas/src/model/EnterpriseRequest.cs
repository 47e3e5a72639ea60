/*
 * Builds a search request whose creditCode and danweiType are stored as given. The condition and
 * grid inputs are turned into JSON strings once, at construction or in their setters. conditionMap
 * holds the JsonUtil.objectToJson output for a whole ConditionObject. gridMap holds only the
 * GridObject's order-by list, wrapped under the key "orderbylist". The getters return these stored
 * strings, while the setters take objects. Since the fields are public, assigning them directly
 * bypasses the conversion.
 */
using System;
using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Newtonsoft.Json;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 公共注册单位列表搜索对象
    /// </summary>
    public class EnterpriseRequest
    {
        public String creditCode;//统一社会信用编码
        public String danweiType;//单位类型
        public String conditionMap;
        public String gridMap;

        public EnterpriseRequest() { }

        public EnterpriseRequest(String creditCode, string danweiType,ConditionObject conditionObject,GridObject gridObject)
        {
            this.creditCode = creditCode;
            this.danweiType = danweiType;
            // The ConditionObject is converted here and only the resulting string is kept. Later
            // changes to the object do not reach conditionMap unless setConditionMap runs again.
            this.conditionMap = JsonUtil.objectToJson(conditionObject);
            // Only getOrderByList is read from gridObject, so a null gridObject throws a
            // NullReferenceException here.
            Dictionary<String, Object> dparam = new Dictionary<string, object>();
            dparam.Add("orderbylist", gridObject.getOrderByList());
            this.gridMap = JsonUtil.objectToJson(dparam);
        }

        public string getCreditCode()
        {
            return creditCode;
        }

        public void setCreditCode(string creditCode)
        {
            this.creditCode = creditCode;
        }

        public string getDanweiType()
        {
            return danweiType;
        }

        public void setDanweiType(string danweiType)
        {
            this.danweiType = danweiType;
        }

        public string getConditionMap()
        {
            return conditionMap;
        }

        /// <summary>
        /// Repeats the constructor's conversion. If the constructor and this setter differ, the
        /// same input can give two different conditionMap strings.
        /// </summary>
        public void setConditionMap(ConditionObject conditionObject)
        {
            this.conditionMap = JsonUtil.objectToJson(conditionObject);
        }

        public string getGridMap()
        {
            return gridMap;
        }

        /// <summary>
        /// Repeats the constructor's wrapping under "orderbylist", and must stay the same as the
        /// constructor for gridMap to have one shape.
        /// </summary>
        public void setGridMap(GridObject gridObject)
        {
            Dictionary<String, Object> dparam = new Dictionary<string, object>();
            dparam.Add("orderbylist", gridObject.getOrderByList());
            this.gridMap = JsonUtil.objectToJson(dparam);
        }

    }
}
