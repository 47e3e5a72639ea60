/*
 * Holds four machine identifier strings in plain get/set properties that store and return values
 * unchanged, with no checks, so null or empty values pass through as given.
 */
namespace TorveRex.Bizlogic.@global
{
    public class MachineKey
    {
        private string _macAddress;
        public string macAddress
        {
            get
            {
                return _macAddress;
            }
            set
            {
                _macAddress = value;
            }
        }

        private string _hardDiskNo;
        public string hardDiskNo
        {
            get
            {
                return _hardDiskNo;
            }
            set
            {
                _hardDiskNo = value;
            }
        }

        private string _cpuNo;
        public string cpuNo
        {
            get
            {
                return _cpuNo;
            }
            set
            {
                _cpuNo = value;
            }
        }

        private string _mainBoardNo;
        public string mainBoardNo
        {
            get
            {
                return _mainBoardNo;
            }
            set
            {
                _mainBoardNo = value;
            }
        }
        /// <summary>
        /// The empty constructor sets nothing, so every property reads null until a caller assigns
        /// it; a consumer that combines these values must handle unset fields.
        /// </summary>
        public MachineKey()
        {
        }
    }
}
