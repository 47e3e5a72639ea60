// Stands in for AlvorioRegister2.Register, the registration (licence) check that
// Alvorio.Frame.Common.RegisterOperate passes through. A licence stand-in refuses: the install is
// never registered, no machine code is computed and no key file is read, so callers take their
// own "unregistered" path (DatabaseOperate sends web requests to the registration page).
namespace AlvorioRegister2
{
    public class Register
    {
        public static bool Check_HasRegister()
        {
            return false;
        }

        public static string getMachineCode()
        {
            return "";
        }

        public static string ReadRegisterCode_From_KeyFile()
        {
            return "";
        }
    }
}
