// Written for TorveRex.Bizlogic: result of the simulated decryption (Ten / SimulateDecrypt),
// with the values its callers return and test.
namespace TorveRex.Bizlogic.Common
{
    public enum DecryptResult
    {
        None,
        Success,
        Fail,
        False,
        SuccessOpenCAClient,
        文件解密成功,
        寄出调试文档成功,
        其它
    }
}

namespace TorveRex.Bizlogic.Common
{
    /// <summary>Result of the simulated decryption's package check (Ten.SimulateDecryptCheckNew): the values it returns.</summary>
    public enum DecryptCheckResult
    {
        Success,
        Fail,
        /// <summary>The CA environment could not be set up.</summary>
        Enviro,
        /// <summary>The user cancelled (081's MNJM2Form tests this and the next value).</summary>
        取消,
        密码错误
    }
}
