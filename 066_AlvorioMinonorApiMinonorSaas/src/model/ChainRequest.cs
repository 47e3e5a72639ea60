/*
 * Holds two Strings, conditionMap and gridMap, passed to the two-argument constructor or set
 * afterwards.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 上传区块链公共请求对象
    /// </summary>
    public class ChainRequest
    {
        /// <summary>
        /// These fields are public, so code can read or assign them directly as well as through the
        /// accessor methods, and both routes act on the same storage.
        /// </summary>
        public String conditionMap;
        public String gridMap;

        public ChainRequest() { }

        public ChainRequest(
            String conditionMap,
            String gridMap)
        {
            this.conditionMap = conditionMap;
            this.gridMap = gridMap;
        }


        public string getConditionMap()
        {
            return conditionMap;
        }

        public void setConditionMap(string conditionMap)
        {
            this.conditionMap = conditionMap;
        }

        public string getGridMap()
        {
            return gridMap;
        }

        public void setGridMap(string gridMap)
        {
            this.gridMap = gridMap;
        }
    }
}
