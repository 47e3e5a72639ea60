using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.CoreFunctions
{
    /// <summary>
    /// Liked-question record: a question, its author, the like count and whether the current user
    /// liked it.
    /// </summary>
    public class DianZanQ : ModelBase
    {
        /// <summary>
        /// 提问主键
        /// </summary>
        public string QuestionGuid { get; set; }

        /// <summary>
        /// 提问标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 发起人
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 点赞人数
        /// </summary>
        public int GiveLikeCount { get; set; }

        /// <summary>
        /// 是否已经点赞
        /// </summary>
        public bool IsGiveLike { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
