/*
 * Groups platform access entries and tool details into one settings object. QingBiao_Set owns a
 * list of QingBiao_Set_PlatFormInfo and one TempInfoDetail, while those two classes are plain
 * string holders with no validation.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    public class QingBiao_Set
    {
        private List<QingBiao_Set_PlatFormInfo> _listPlatFormInfo;
        private TempInfoDetail _tempInfoDetail;

        /// <summary>
        /// Fills both members at construction so a new instance can be read or appended to without
        /// null checks; the setters can still replace either one with null later.
        /// </summary>
        public QingBiao_Set()
        {
            // Assignment goes through the properties, which write the same backing fields, so the
            // effect equals setting the fields directly.
            listPlatFormInfo = new List<QingBiao_Set_PlatFormInfo>();
            tempInfoDetail = new TempInfoDetail();
        }


        /// <summary>
        /// 平台接入配置
        /// </summary>
        public List<QingBiao_Set_PlatFormInfo> listPlatFormInfo { get => _listPlatFormInfo; set => _listPlatFormInfo = value; }


        /// <summary>
        /// 保存工具信息
        /// </summary>
        public TempInfoDetail tempInfoDetail { get => _tempInfoDetail; set => _tempInfoDetail = value; }
    }

    /// <summary>
    /// Each entry's four strings are independent; nothing here checks that PlatformUrl is well
    /// formed or that codes are unique within the list.
    /// </summary>
    public class QingBiao_Set_PlatFormInfo
    {
        private string _AreaCode;
        private string _PlatformUrl;
        private string _PlatformCode;
        private string _PlatformName;

        /// <summary>
        /// 地区代码
        /// </summary>
        public string AreaCode { get => _AreaCode; set => _AreaCode = value; }

        /// <summary>
        /// 接口地址
        /// </summary>
        public string PlatformUrl { get => _PlatformUrl; set => _PlatformUrl = value; }
        /// <summary>
        /// 平台编号
        /// </summary>
        public string PlatformCode { get => _PlatformCode; set => _PlatformCode = value; }

        /// <summary>
        /// 平台名称
        /// </summary>
        public string PlatformName { get => _PlatformName; set => _PlatformName = value; }
    }


    /// <summary>
    /// Every member is a string, ToolVersion included, so any ordering of versions needs the caller
    /// to parse them first.
    /// </summary>
    public class TempInfoDetail
    {
        private string _ToolName;
        private string _ToolVersion;
        private string _LoginModule;
        private string _CAType;
        private string _PostUrl;
        /// <summary>
        /// 工具名称
        /// </summary>
        public string ToolName { get => _ToolName; set => _ToolName = value; }

        /// <summary>
        /// 工具版本
        /// </summary>
        public string ToolVersion { get => _ToolVersion; set => _ToolVersion = value; }

        /// <summary>
        /// 登录方式
        /// </summary>
        public string LoginModule { get => _LoginModule; set => _LoginModule = value; }

        /// <summary>
        /// CA方式
        /// </summary>
        public string CAType { get => _CAType; set => _CAType = value; }

        /// <summary>
        /// 投标文件提交
        /// </summary>
        public string PostUrl { get => _PostUrl; set => _PostUrl = value; }
    }
}
