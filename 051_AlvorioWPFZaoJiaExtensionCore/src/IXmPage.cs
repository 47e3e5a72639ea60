using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public interface IXmPage
    {
        /// <summary>
        /// 取得组价页面当前的工程对象
        /// </summary>
        ZaoJia_Property GetDwgc { get; }

        /// <summary>
        /// 组价阶段标识(0：招标  1：投标  2：预结算  3：结算  4：竣工结算)
        /// </summary>
        int Czzt { set; get; }

        /// <summary>
        /// Gives the whole project, while GetDwgc gives only the current unit project.
        /// </summary>
        XmProject_Data GetXm();

        void OnSelTabChanged();
    }
}
