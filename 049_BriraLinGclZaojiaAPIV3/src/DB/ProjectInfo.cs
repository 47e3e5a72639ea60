/*
 * Carries one project's settings as a WCF data contract: the quick project file path, the chosen
 * sub-item and specialty kinds, two library ids, a document Guid, the building area, and the path,
 * password and open mode of the pricing project. Each property is a plain pass-through to its
 * private field, with no checks, copies or change notices, so any value, including null, is stored
 * as given. Defaults come from just two places: the constructor, which replaces an Unknown
 * specialty, and the OpenType field initializer.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPIV3.DB.Enum;
using BriraLin.GclZaojiaAPIV3.Entity.MessageEntity.BaseInfo;

namespace BriraLin.GclZaojiaAPIV3.DB
{
    /// <summary>
    /// 项目少工具
    /// </summary>
    [Serializable]
    [DataContract]
    [ServiceKnownType(typeof(ProjectInfo))]
    public class ProjectInfo
    {
        #region member

        /// <summary>
        /// Independent of _zaojiaProjPath, and neither path is checked for null, format or
        /// existence.
        /// </summary>
        private string _projPath;
        private JiJiaType _jiJiaType;
        private SpecialtyType _specialtyType;
        private LibraryId _libraryId;
        private LibraryId _qdLibraryId;
        /// <summary>
        /// Guid.Empty until a caller assigns it, because nothing in this class generates an id.
        /// </summary>
        private Guid _docId;
        /// <summary>
        /// Stored as a raw double with no unit conversion or range check, so a zero or negative
        /// area passes through unchanged.
        /// </summary>
        private double _structureArea;
        private string _zaojiaProjPath;
        private string _zaojiaProjPassword;
        /// <summary>
        /// An instance made with new reports Share until OpenType is set. A data contract
        /// serializer builds objects without running field initializers or constructors, so a
        /// deserialized payload that lacks OpenType leaves the field at the enum's default instead
        /// of Share.
        /// </summary>
        private ZaojiaOpenType _openType = ZaojiaOpenType.Share;

        #endregion

        #region constructor

        /// <summary>
        /// Runs after the field initializers, so _openType already holds Share here and only the
        /// specialty default is left to adjust.
        /// </summary>
        public ProjectInfo()
        {
            // _specialtyType still holds its enum default at this point. If that default equals
            // Unknown, a caller that never sets a specialty reads CivilEngineering. A later
            // assignment of Unknown through the property is kept as given, because the setter does
            // no such mapping.
            if (SpecialtyType == SpecialtyType.Unknown)
            {
                SpecialtyType = SpecialtyType.CivilEngineering;
            }
        }

        #endregion

        #region property

        /// <summary>
        /// 快速项目的文件路径
        /// </summary>
        [DataMember]
        public string ProjPath
        {
            get
            {
                return _projPath;
            }
            set
            {
                _projPath = value;
            }
        }

        /// <summary>
        /// 用户选择的子目类型：土建、钢筋、砌筑、屋面……
        /// </summary>
        [DataMember]
        public JiJiaType JiJiaType
        {
            get
            {
                return _jiJiaType;
            }
            set
            {
                _jiJiaType = value;
            }
        }

        /// <summary>
        /// 子目类型：土建、安装
        /// </summary>
        [DataMember]
        public SpecialtyType SpecialtyType
        {
            get
            {
                return _specialtyType;
            }
            set
            {
                _specialtyType = value;
            }
        }

        /// <summary>
        /// 清单【C4项目-单体-工作集-清单】
        /// </summary>
        [DataMember]
        public LibraryId LibraryId
        {
            get
            {
                return _libraryId;
            }
            set
            {
                _libraryId = value;
            }
        }

        /// <summary>
        /// 清单【图元到清单的匹配关系】
        /// </summary>
        [DataMember]
        public LibraryId QdLibraryId
        {
            get
            {
                return _qdLibraryId;
            }
            set
            {
                _qdLibraryId = value;
            }
        }

        /// <summary>
        /// 当前文档的Guid，用于与BimSpaceMonitor通信
        /// </summary>
        [DataMember]
        public Guid DocId
        {
            get
            {
                return _docId;
            }
            set
            {
                _docId = value;
            }
        }

        /// <summary>
        /// 建筑面积
        /// </summary>
        [DataMember]
        public double StructureArea
        {
            get
            {
                return _structureArea;
            }
            set
            {
                _structureArea = value;
            }
        }

        /// <summary>
        /// 造价V3，V2的NetWorkInfo的projpath
        /// </summary>
        [DataMember]
        public string ZaojiaProjPath
        {
            get
            {
                return _zaojiaProjPath;
            }
            set
            {
                _zaojiaProjPath = value;
            }
        }

        /// <summary>
        /// 造价V3，V2的NetWorkInfo的projpassword
        /// </summary>
        [DataMember]
        public string ZaojiaProjPassword
        {
            get
            {
                return _zaojiaProjPassword;
            }
            set
            {
                _zaojiaProjPassword = value;
            }
        }

        /// <summary>
        /// 打开方式，本地还是云端
        /// </summary>
        [DataMember]
        public ZaojiaOpenType OpenType
        {
            get
            {
                return _openType;
            }
            set
            {
                _openType = value;
            }
        }
        #endregion
    }
}
