/*
 * Declares an empty public class with no members, state or behaviour.
 */
namespace TorveRex.Bizlogic.@global;

public class TBFileStorage
{
}
