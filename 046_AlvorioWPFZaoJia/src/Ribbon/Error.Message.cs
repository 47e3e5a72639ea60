// Own code written for the build: an input error with its message, as 058's new-unit window (AddDw_GarneTia)
// makes one for an empty name or code.
namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public partial class Error
    {
        public Error()
        {
        }

        public Error(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
