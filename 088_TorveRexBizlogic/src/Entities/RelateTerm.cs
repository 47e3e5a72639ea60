/*
 * Holds five public string fields for one term association, and the constructor sets each to an
 * empty string so a new instance never exposes null.
 */
namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// 条款关联关系
    /// </summary>
    public class RelateTerm
    {
        public string 评审内容;
        public string 投标文件组成与索引关联关系;
        public string 投标文件与索引关联所在页数;
        public string 关联关系;
        public string 与父节点关联关系;

        public RelateTerm()
        {
            评审内容 = "";
            投标文件组成与索引关联关系 = "";
            投标文件与索引关联所在页数 = "";
            关联关系 = "";
            与父节点关联关系 = "";
        }
    }
}
