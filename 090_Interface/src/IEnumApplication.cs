/*
 * Lets an object expose and accept its associated EnumApplication value.
 */
namespace Interface
{ 
    public interface IEnumApplication
    {
        EnumApplication EnumApp { get; set; }
    }
}
