// Own code written for the build: a row of the settlement budget tree (预算书树) that 086's YssCellFactory_Js
// reads the item kind of.
namespace Alvorio.WPF.ZaoJia.Model
{
    public class XE_ZaoJia_YSS_Tree : ModelBase
    {
        /// <summary>The row's item kind (项目类型); 7 is centred by the settlement grid.</summary>
        public int XMLX { get; set; }
    }
}
