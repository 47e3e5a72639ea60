/*
 * Declares a generic parameterless delegate that produces a TResult value.
 */
namespace OhEV16GGWtCFLCZrE8w
{
    internal delegate TResult ValueFactory<TResult>();
}
