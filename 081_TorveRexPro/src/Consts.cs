// Constants CtrLoginRight4 reads that no part of the first commit declares; their values were not
// shipped, so each holds its name as text.
namespace TorveRex.Pro
{
    public static class Consts
    {
        /// <summary>Operator type of technical support staff (CSInfo.OperatorType).</summary>
        public const string TECHNOLOGY_KF = "TECHNOLOGY_KF";

        /// <summary>Operator type of sales support staff (CSInfo.OperatorType).</summary>
        public const string SALESHAND_KF = "SALESHAND_KF";

        public static class ModuleCode
        {
            /// <summary>Module code of the user information tab.</summary>
            public const string UserInfo = "UserInfo";
        }
    }
}

namespace TBTool.Code
{
    public static class ModuleCode
    {
        /// <summary>Module code of the customer-service hotline tab (TorveRex.Pro.Component.TabKFLine).</summary>
        public const string KFLine = "KFLine";
    }
}
