using System;
using System.Collections.Generic;



namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 文件头
    /// </summary>
    [Serializable]
    public partial class FileInfo
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        public string File;
        /// <summary>
        /// 招标还是投标
        /// </summary>
        public string IsZhengShiBanBen;

        /// <summary>
        /// Flag serialized with the header; it carries no OptionalField attribute, so it is
        /// expected in every stored version of the header.
        /// </summary>
        public bool IsXm;
        /// <summary>
        /// 地区
        /// </summary>
        public string Area;
        /// <summary>
        /// 预算文件的原始版本
        /// </summary>
        public string OriginalVersion;
        /// <summary>
        /// 版本
        /// </summary>
        public string Version;
        /// <summary>
        /// 文件版本号
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 1)]
        public int FileVersion;

        /// <summary>
        /// 文件名称（包含绝对路径）
        /// [当文件版本号大于2时可用]
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public string FileName;

        /// <summary>
        /// 创建时间
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public string CreateTime;

        /// <summary>
        /// 保存时间
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public string SaveTime;
        /// <summary>
        /// 标段信息
        /// [当文件版本号大于7时可用] 
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 8)]
        public List<string> ListKeyNum;

        /// <summary>
        /// 概算的计算方法isJiaoShen["单位比例法"，"概算指标法"]
        /// 投标预算是以哪种类型计价的isJiaoShen["清单计价","报价计价"]
        /// [当文件版本号大于7时可用] 
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 8)]
        public string isJiaoShen;

        /// <summary>
        /// 表示概算建筑面积计算方式，true表示启用新算法，false表示用旧算法
        /// [当文件版本号大于9时可用] 
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 10)]
        public bool isNewJssh;
        /// <summary>
        /// 0表示未控制变化，1表示由某项目建议做为子目工程量后更改，2表示工料机内有单位比例等计算指标合计系数后更改
        /// [当文件版本号大于9时可用] 
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 10)]
        public CtrlChangeEnum CtrlChange;

        /// <summary>
        /// 如果为总概算书，记录当前项目表示要用那种计算方式转换到概算上
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 12)]
        public string YgzJsfs;

        /// <summary>
        /// 项目隶属工程guid，防止出现相同名称的项目，但是不是一个工程的项目可能导致错误，如招标文件导出合并
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 13)]
        public string GcGuid;
        /// <summary>
        /// 加密用密码
        /// </summary>
        public string Pwd;
        /// <summary>
        /// 工程名称
        /// </summary>
        public string Gcmc;
        /// <summary>
        /// 子单位工程数量
        /// </summary>
        public string Zzj;
        /// <summary>
        /// 项目备注
        /// </summary>
        public string Bz;
        /// <summary>
        /// 签章状态1有0无
        /// </summary>
        public int Czzt;
        /// <summary>
        /// 行编号
        /// </summary>
        public int Jjff;

        /// <summary>
        /// Plain serialized field with no OptionalField attribute, so older streams that lack it
        /// fail to load rather than defaulting to zero.
        /// </summary>
        public int count;


        /// <summary>
        /// 中间文件应用于电子签章所加的标志，用于判断wps返回时的验证判断
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 16)]
        public string Title;

        /// <summary>
        /// Added at the same field version as Title, so headers written before that version load
        /// with this left null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 16)]
        public string QfyMark;

        /// <summary>
        /// Returns the path field, so a header with no path shows as null wherever the object is
        /// turned into text, such as in list bindings.
        /// </summary>
        public override string ToString()
        {
            // File is the path field, not FileName; FileName only exists from field version 2 and
            // may be null on older files.
            return this.File;   
        }
    }
}
