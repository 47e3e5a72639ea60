/*
 * Declares an internal class whose static Reset method does nothing when called.
 */
namespace Placeholders {
    internal class StubHolder {
        internal static void Reset() { }
    }
}
