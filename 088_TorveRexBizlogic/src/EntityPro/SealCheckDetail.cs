using static TorveRex.Bizlogic.EntityPro.BSCheckEntity;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放每个公章盖章后的详细详细结果
    /// </summary>
    public class SealCheckDetail
    {
        /// <summary>
        /// The SignCheckResult type comes from TorveRex.Bizlogic.BSCheckEntity. This property
        /// shares its name with that type.
        /// </summary>
        private SignCheckResult _SignCheckResult;

        /// <summary>
        /// 盖章结果
        /// </summary>
        public SignCheckResult SignCheckResult
        {
            get { return _SignCheckResult; }
            set { _SignCheckResult = value; }
        }

        /// <summary>
        /// Detail is separate from the result object, so it can be set or left null on its own.
        /// </summary>
        private string _Detail;

        /// <summary>
        /// 详情
        /// </summary>
        public string Detail
        {
            get { return _Detail; }
            set { _Detail = value; }
        }
    }
}
