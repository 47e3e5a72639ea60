/*
 * Carries one project's settings between service and client: where the current document's
 * quantities are saved, its JiJiaType, SpecialtyType and LibraryId, the document's Guid and a
 * structure area. Each property is a plain get/set over a private field with no checks, and each
 * is a [DataMember] so data contract serialization exchanges it. An unset instance holds a null
 * path, zero enum values, Guid.Empty and 0.0.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPIV2.DB.Enum;

namespace BriraLin.GclZaojiaAPIV2.DB
{
    [DataContract]
    [Serializable]
    [ServiceKnownType(typeof(ProjectInfo))]
    public class ProjectInfo
    {
        private string _projPath;
        private JiJiaType _jiJiaType;
        private SpecialtyType _specialtyType;
        private LibraryId _libraryId;
        private Guid _docId;
        private double _structureArea;

        #region 属性
        /// <summary>
        /// 当前Revit文档工程量的保存路径
        /// </summary>
        [DataMember]
        public string ProjPath
        {
            get { return _projPath; }
            set { _projPath = value; }
        }

        [DataMember]
        public JiJiaType JiJiaType
        {
            get { return _jiJiaType; }
            set { _jiJiaType = value; }
        }

        [DataMember]
        public SpecialtyType SpecialtyType
        {
            get { return _specialtyType; }
            set { _specialtyType = value; }
        }

        [DataMember]
        public LibraryId LibraryId
        {
            get { return _libraryId; }
            set { _libraryId = value; }
        }

        [DataMember]
        public Guid DocId
        {
            get { return _docId; }
            set { _docId = value; }
        }

        [DataMember]
        public double StructureArea
        {
            get { return _structureArea; }
            set { _structureArea = value; }
        }
        #endregion
    }
}
