/*
 * Describes a license record and its per-module authorizations as mutable property bags. The
 * record holds identifying strings, a product name and code, a has-license flag and a list of
 * AuthInfo entries. Each entry describes a module, a level and a province, each by name and by
 * code, plus a validity window. Every property simply reads or writes its own private field, so
 * nothing validates, parses or cross-checks the values. Whoever fills an instance is responsible
 * for keeping related members consistent.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// Nothing links IsHasLic to AuthInfoList: a true flag can sit beside a null or empty list, and
    /// a populated list can sit beside the default false, so code reading one member cannot infer
    /// the other.
    /// </summary>
    public class TBTool_License
    {
        /// <summary>
        /// Kept as a string, so comparing two versions here is a text comparison, in which "10"
        /// sorts before "9" because the first characters differ.
        /// </summary>
        private string _Version;
        private string _OrderNo;
        private string _OrderGuid;
        private string _UserGuid;
        private string _LicGuid;
        private string _DogNo;
        /// <summary>
        /// A free-form string, because the class imposes no structure on the machine details it
        /// stores.
        /// </summary>
        private string _MachineInfo;
        private string _ProductName;
        private string _ProductCode;
        private bool _IsHasLic;

        /// <summary>
        /// This is null until a list is assigned, so adding entries through the getter throws
        /// NullReferenceException if no list was set first.
        /// </summary>
        private List<AuthInfo> _AuthInfoList;

        public string Version
        {
            get
            {
                return _Version;
            }

            set
            {
                _Version = value;
            }
        }

        public string OrderNo
        {
            get
            {
                return _OrderNo;
            }

            set
            {
                _OrderNo = value;
            }
        }

        public string OrderGuid
        {
            get
            {
                return _OrderGuid;
            }

            set
            {
                _OrderGuid = value;
            }
        }

        public string UserGuid
        {
            get
            {
                return _UserGuid;
            }

            set
            {
                _UserGuid = value;
            }
        }

        public string LicGuid
        {
            get
            {
                return _LicGuid;
            }

            set
            {
                _LicGuid = value;
            }
        }

        public string DogNo
        {
            get
            {
                return _DogNo;
            }

            set
            {
                _DogNo = value;
            }
        }

        public string MachineInfo
        {
            get
            {
                return _MachineInfo;
            }

            set
            {
                _MachineInfo = value;
            }
        }

        public string ProductName
        {
            get
            {
                return _ProductName;
            }

            set
            {
                _ProductName = value;
            }
        }

        public string ProductCode
        {
            get
            {
                return _ProductCode;
            }

            set
            {
                _ProductCode = value;
            }
        }

        public bool IsHasLic
        {
            get
            {
                return _IsHasLic;
            }

            set
            {
                _IsHasLic = value;
            }
        }

        public List<AuthInfo> AuthInfoList
        {
            get
            {
                return _AuthInfoList;
            }

            set
            {
                _AuthInfoList = value;
            }
        }
    }

    /// <summary>
    /// One authorization entry whose descriptors each come as a name plus a code stored in separate
    /// fields, so a mismatched name and code pair goes undetected.
    /// </summary>
    public class AuthInfo
    {
        private string _ModuleName;
        private string _ModuleCode;
        private string _LevelName;
        private string _LevelCode;
        private string _ProvinceName;
        private string _ProvinceCode;
        /// <summary>
        /// The validity bounds are strings, not DateTime, so nothing parses them, checks their
        /// format or ensures that the start comes before the end.
        /// </summary>
        private string _ValidStartTime;
        private string _ValidEndTime;

        public string ModuleName
        {
            get
            {
                return _ModuleName;
            }

            set
            {
                _ModuleName = value;
            }
        }

        public string ModuleCode
        {
            get
            {
                return _ModuleCode;
            }

            set
            {
                _ModuleCode = value;
            }
        }

        public string LevelName
        {
            get
            {
                return _LevelName;
            }

            set
            {
                _LevelName = value;
            }
        }

        public string LevelCode
        {
            get
            {
                return _LevelCode;
            }

            set
            {
                _LevelCode = value;
            }
        }

        public string ProvinceName
        {
            get
            {
                return _ProvinceName;
            }

            set
            {
                _ProvinceName = value;
            }
        }

        public string ProvinceCode
        {
            get
            {
                return _ProvinceCode;
            }

            set
            {
                _ProvinceCode = value;
            }
        }

        public string ValidStartTime
        {
            get
            {
                return _ValidStartTime;
            }

            set
            {
                _ValidStartTime = value;
            }
        }

        /// <summary>
        /// Comparing two of these as strings gives date order only when both use one fixed-width,
        /// year-first format. Otherwise they need parsing before any ordering or expiry check.
        /// </summary>
        public string ValidEndTime
        {
            get
            {
                return _ValidEndTime;
            }

            set
            {
                _ValidEndTime = value;
            }
        }
    }
}
