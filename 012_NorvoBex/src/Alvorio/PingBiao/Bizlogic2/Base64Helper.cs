/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace Alvorio.PingBiao.Bizlogic2
{
    public class Base64Helper
    {
        public Base64Helper()
        {
        }

      
    }
}
