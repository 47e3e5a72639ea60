using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// PDF签章参数实体
    /// </summary>
    public class Document
    {
        /// <summary>
        /// 待签章文件名(相对合同目录)
        /// </summary>
        public string awaitingSignatureFileName { get; set; }
        /// <summary>
        /// 已签章文件名(相对合同目录)
        /// </summary>
        public string signatureFileName { get; set; }
        /// <summary>
        /// 待签章文件Hash
        /// </summary>
        public string awaitingSignatureFileHash { get; set; }
        /// <summary>
        /// 已签章文件Hash
        /// </summary>
        public string signatureFileHash { get; set; }
        /// <summary>
        /// 文件总页数
        /// </summary>
        public string fileTotalPages { get; set; }
        /// <summary>
        /// 文件应签次数
        /// </summary>
        public string fileTotalSealCount { get; set; }
        /// <summary>
        /// 文件已签次数
        /// </summary>
        public string fileCurrentSealCount { get; set; }
        /// <summary>
        /// 文件签章状态
        /// </summary>
        public string fileSignatureStatus { get; set; }
    }

    /// <summary>
    /// 用于进度延时设置的实体类
    /// </summary>
    public class DelayEntity
    {
        /// <summary>
        /// 功能子类型-用于区分不同进度类型
        /// </summary>
        public String TypeName = "";

        /// <summary>
        /// 存储进度功能子列表键值对："1"/"13/12"/"CHECK_XXXX"  -- "int[]{ 进度值， 本次延时， 下次延时}"
        ///  功能子列表进度用十位表示，如1\2\3,或者13\12\11
        ///  例外功能步骤则用步骤编号作为Key，如"CHECK_1111"
        /// </summary>
        public Dictionary<String, int[]> FuncDelay;
    }
}
