// Own code of TorveRex.Pro written for the build: the file-type codes MNJMForm hands to BasicDB.GetAllFileFilter
// (it takes entries 1 and 3, for the bid file to decrypt and the decrypted one). MNJM2Form, the
// same job's other window, asks those two as "tb" and "cetdb"; entries 0 and 2 (the tender file
// and its clarification, "ZF" and "CF" as the new-project windows name them) were chosen.
namespace TorveRex.Pro
{
    public static class Constant
    {
        public static readonly string[] FilterString = { "ZF", "tb", "CF", "cetdb" };
    }
}
