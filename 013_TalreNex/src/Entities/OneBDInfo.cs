/*
 * Carries one BD file's number, name and state as plain strings. It can be built empty, which
 * serializers that need a parameterless constructor can use, or filled in one call.
 */
using System;
using System.Xml.Serialization;

namespace TalreNex.Entities
{
    /// <summary>
    /// 单个BD文件信息
    /// </summary>
    [Serializable]
    public class OneBDInfo
    {
        public OneBDInfo()
        {
        }

        /// <summary>
        /// Stores the three arguments as given, without checking for null or empty values.
        /// </summary>
        public OneBDInfo(string bdNo, string bdName, string bdState)
        {
            this.BDNo = bdNo;
            this.BDName = bdName;
            this.BDState = bdState;

        }
        /// <summary>
        /// BD文件编号
        /// </summary>
        public string BDNo { get; set; }
        /// <summary>
        /// BD文件名称
        /// </summary>
        public string BDName { get; set; }

        /// <summary>
        /// BD文件状态
        /// </summary>
        public string BDState { get; set; }
    }
}
