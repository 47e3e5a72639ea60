// Own code written for the build: a cell of the work-content grid (工作内容) that 089's TzGznrFzView marks:
// the project name it shows, its column's name and its separators.
namespace Alvorio.WPF.ZaoJia.Model
{
    public class EnterpriseManagementRow
    {
        public string F_gcmc { get; set; }
        public string colName { get; set; }
        public string pps { get; set; }
    }
}
