// Own code written for the build: the operation state of a project (no part holds it). The four codes "01"-"04"
// the project-info record stores map to 新增工程, 导入预算, 修改预算, 导出预算; the others are the page states
// the view models switch on.
namespace Alvorio.WPF.ZaoJia.Model
{
    public enum OperationStateEnum
    {
        正常,
        查询,
        审核,
        新增工程,
        导入预算,
        修改预算,
        导出预算
    }
}
