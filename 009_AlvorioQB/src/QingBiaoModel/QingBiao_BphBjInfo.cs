// The bid-check tool's (103 QBTool) record of the chosen area and project
// type, which its steps set (ChooseArea) and its result views read (QingBiaoResult_Bsjc, anbiaoCheckResult).
namespace Alvorio.QB.QingBiaoModel
{
    public partial class QingBiao_Date
    {
        public QingBiao_BphBjInfo BphBjInfo = new QingBiao_BphBjInfo();
    }

    public class QingBiao_BphBjInfo
    {
        /// <summary>The area code chosen in the first step.</summary>
        public string areaCode;

        /// <summary>The area the documents are checked for (the format checks' region).</summary>
        public string DQArea;

        /// <summary>The project type's key.</summary>
        public string projectType;
    }
}
