/*
 * Declares an encryption callback contract, a read/write direction and file I/O result codes,
 * where Succeed is zero and each failure has its own value from 1 to 15.
 */
namespace Alvorio.WPF.ZaoJia.Core.IO
{
    public interface ICallEncrypt
    {
        byte[] GetEncrypt(byte[] cmm, bool haskey);
    }

    public enum ReadWrite
    {
        Write = 0,
        Read = 1,
    }

    public enum ResultType
    {
        Succeed = 0,
        请插入加密锁 = 1,
        打开文件错误 = 2,
        保存文件错误 = 3,
        读取文件错误 = 4,
        文件版本错误 = 5,
        预览状态无法保存 = 6,
        结算审核未注册 = 7,
        新版结算审升级错误 = 8,
        数据错误 = 9,
        禁止保存 = 10,
        DLL文件损坏 = 11,
        软件版本过低 = 12,
        复制文件出错 = 13,
        当前版本不支持目录 = 14,
        网络验证版不能打开正式版工程 = 15,
    }
}
