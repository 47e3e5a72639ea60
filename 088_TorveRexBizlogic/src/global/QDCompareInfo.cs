/*
 * Holds seven string values as a mutable record: each public property reads and writes its own
 * private field directly, with no checks, conversions or events, so any value, null or empty
 * included, is stored as given. Nothing initialises the fields, so a new instance returns null
 * from every getter until a setter is called, and callers must handle that.
 */
namespace TorveRex.Bizlogic.@global;

public class QDCompareInfo
{
    private string compareErr;

    private string danweiGCNo;

    private string danweiGCName;

    private string qingDanNo;

    private string qingDanName;

    private string errorType;

    /// <summary>
    /// Backing field for A; like the others it stays null until A is set.
    /// </summary>
    private string a;

    public string CompareErr
    {
        get
        {
            return compareErr;
        }
        set
        {
            compareErr = value;
        }
    }

    public string DanweiGCNo
    {
        get
        {
            return danweiGCNo;
        }
        set
        {
            danweiGCNo = value;
        }
    }

    public string DanweiGCName
    {
        get
        {
            return danweiGCName;
        }
        set
        {
            danweiGCName = value;
        }
    }

    public string QingDanNo
    {
        get
        {
            return qingDanNo;
        }
        set
        {
            qingDanNo = value;
        }
    }

    public string QingDanName
    {
        get
        {
            return qingDanName;
        }
        set
        {
            qingDanName = value;
        }
    }

    public string ErrorType
    {
        get
        {
            return errorType;
        }
        set
        {
            errorType = value;
        }
    }

    public string A
    {
        get
        {
            return a;
        }
        set
        {
            a = value;
        }
    }
}
