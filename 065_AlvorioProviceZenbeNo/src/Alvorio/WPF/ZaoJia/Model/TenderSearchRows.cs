// Own code written for the build: the kinds of row the province's tender-info items search for
// (UpdateZbInfoViewModel_Hun's InspectionItem.Tag: typeof only, no member is called), and the search a
// search tool runs (IComSearch.DoSearch); no part holds them.
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>价格指数组成及来源和调价方式: a price index, its make-up, source and adjustment.</summary>
    public class Search_Jggszcfhlyhdjfs { }
    /// <summary>管理岗位明细: a management post.</summary>
    public class Shebao_Gwgw { }
    /// <summary>工程主材和设备明细: a main material or equipment line.</summary>
    public class Shebao_GcZcSb { }
    /// <summary>规费计算: a statutory fee line.</summary>
    public class Shebao_Jsfy { }
    /// <summary>工程施工辅助材料: an auxiliary material summary line.</summary>
    public class ZaoJia_GC_ZlHzb { }
}

namespace Alvorio.WPF.ZaoJia.ViewModel.InputGCZb
{
    public interface IComSearch
    {
        /// <summary>Runs the search over the data given (the project first).</summary>
        void DoSearch(object[] args);
    }
}
