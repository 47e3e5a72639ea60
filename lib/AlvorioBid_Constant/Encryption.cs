// Own code no part holds: the plug-in contracts a deployment may configure for the bid data
// encryption (Bid_EncryInvocation_Individual, Bid_EncryptValidatorClass), written from 011's calls.
using log4net;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace AlvorioBid_Constant
{
    /// <summary>A deployment's own per-project cipher.</summary>
    public interface IZtbEncryption
    {
        string E_B_K(string s, string k);
        string D_B_K(string s, string k);
    }

    /// <summary>A deployment's own rule for which key (if any) a project's data gets.</summary>
    public interface IEncryptValidator
    {
        string GetKey(string Direction, string OutGuid, string ProjectType, Database db, bool doDecryAnyTime, ILog logger);
    }
}
