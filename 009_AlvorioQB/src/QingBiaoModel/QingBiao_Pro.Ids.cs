// QingBiao_Pro's members that OldQingBiaoDataHelper reads (written from its
// callers): the keys of the bill database's rows for the run.
namespace Alvorio.QB.QingBiaoModel
{
    public partial class QingBiao_Pro
    {
        /// <summary>DanWeiGuid of the control-price bill's unit.</summary>
        public string kzj_Id;
        /// <summary>DanWeiGuid of the bid's unit.</summary>
        public string tbzj_Id;
        /// <summary>Fee-class id of the measures total (措施合计).</summary>
        public string cshjId;
        /// <summary>Prefix of the bill tables (e.g. the project's table prefix before "tbfxjbhzbcsf").</summary>
        public string tableName_Start;
        /// <summary>PROJECTGUID of the tender file.</summary>
        public string zbwjId;
    }
}
