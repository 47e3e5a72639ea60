/*
 * Contract for setting up from a path and a ClassLog, returning bool.
 */
namespace DataBaseInterFace
{
    public interface IInit
    {
        bool Initial(string path, ClassLog log);

    }
}
