// Own code written for the build: the project-information (工程信息) record that 089's GcxxView holds
// (GcxxRecord) beside GcxxAutoData; no part holds it, and nothing reads a member of it.
namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    /// <summary>The project-information record a project-information page shows.</summary>
    public class GcxxData
    {
    }
}
