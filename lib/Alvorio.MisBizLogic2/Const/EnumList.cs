// Own code no part holds (the MIS framework's constants), written from 011's calls: the codes of the
// operation log (stored as their numbers).
namespace Alvorio.MisBizLogic2.Const
{
    public class EnumList
    {
        public enum OperateType { DELETE = 3 }

        public enum OperateStatus { FAIL = 0, SUCESS = 1 }

        /// <summary>What a meeting-room (site) log entry is about.</summary>
        public enum MTROperType { 场地 = 1 }
    }
}
