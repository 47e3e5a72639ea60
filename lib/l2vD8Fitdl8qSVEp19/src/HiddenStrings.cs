// Stands in for the obfuscator's string decrypter and start-up class that 052, 057 and 081 call
// (missing own code). Nothing is decoded and no text is guessed: each lookup returns its key as text.
namespace l2vD8Fitdl8qSVEp19
{
    public static class mEqmoE9UxRmX9ogcto
    {
        public static string qZdWvqGMnV(int id)
        {
            return id.ToString();
        }
    }
}

namespace CO5sEPhCP6SpH4XhV2
{
    /// <summary>The obfuscator's start-up hooks (called first in some constructors); nothing to do.</summary>
    public static class NJOADhoFiIhdt67r9V
    {
        public static void jdY79NjzUrynx() { }

        public static void eTILuhizJnZdP() { }

        public static void MmPSHKlzh9MnQ() { }
    }
}
