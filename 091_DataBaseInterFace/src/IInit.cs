/*
 * Declares one start-up call that takes a path and a ClassLog and reports success.
 */
namespace DataBaseInterFace
{
    public interface IInit
    {
        bool Initial(string path, ClassLog log);
    }
}
