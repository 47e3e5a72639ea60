/*
 * Gathers identifying values for one installation into twelve strings: a software GUID, machine
 * and user fields, an area code, dog and serial numbers, and identifiers for the network adapter,
 * disk, CPU, board, Office and Windows. Every property is a plain get/set over its own field with
 * no validation or normalising, so each value is kept exactly as the caller supplied it.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class Paras
    {
        #region ====方法====
        #region ---构造函数---
        /// <summary>
        /// The constructor sets nothing, so all twelve fields start null and any value left unset
        /// stays null when the object is read or passed on.
        /// </summary>
        public Paras()
        {
        }
        #endregion
        #endregion

        
        #region ===参数定义===
        private string _SoftGuid;
        private string _MachineNo;
        private string _CheckUser;
        private string _AreaCode;
        /// <summary>
        /// The dog number is called DogNo here but DogNum in the dog request and response types, so
        /// copying it between them needs an explicit mapping.
        /// </summary>
        private string _DogNo;
        /// <summary>
        /// The field and property are spelled SerailNo. Code copying from KeyNoEntity.SerialNo has
        /// to map the two names by hand.
        /// </summary>
        private string _SerailNo;
        /// <summary>
        /// The same adapter address written with dashes or with colons gives two different strings
        /// here, because nothing normalises the format before it is stored.
        /// </summary>
        private string _MACAddress;
        private string _HardDiskNo;
        private string _CPUNo;
        private string _BoardNo;
        private string _OfficeNo;
        private string _WindowsNo;
        #endregion
        #region ===参数属性===
        public string SoftGuid
        {
            get
            {
                return _SoftGuid;
            }
            set
            {
                _SoftGuid = value;
            }
        }
        public string MachineNo
        {
            get
            {
                return _MachineNo;
            }
            set
            {
                _MachineNo = value;
            }
        }
        public string CheckUser
        {
            get
            {
                return _CheckUser;
            }
            set
            {
                _CheckUser = value;
            }
        }
        public string AreaCode
        {
            get
            {
                return _AreaCode;
            }
            set
            {
                _AreaCode = value;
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
        public string SerailNo
        {
            get
            {
                return _SerailNo;
            }
            set
            {
                _SerailNo = value;
            }
        }
        public string MACAddress
        {
            get
            {
                return _MACAddress;
            }
            set
            {
                _MACAddress = value;
            }
        }
        public string HardDiskNo
        {
            get
            {
                return _HardDiskNo;
            }
            set
            {
                _HardDiskNo = value;
            }
        }
        public string CPUNo
        {
            get
            {
                return _CPUNo;
            }
            set
            {
                _CPUNo = value;
            }
        }
        public string BoardNo
        {
            get
            {
                return _BoardNo;
            }
            set
            {
                _BoardNo = value;
            }
        }
        public string OfficeNo
        {
            get
            {
                return _OfficeNo;
            }
            set
            {
                _OfficeNo = value;
            }
        }
        public string WindowsNo
        {
            get
            {
                return _WindowsNo;
            }
            set
            {
                _WindowsNo = value;
            }
        }
        #endregion
    }
}
