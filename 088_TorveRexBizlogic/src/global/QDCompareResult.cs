/*
 * Carries the same six string values and A that QDCompareInfo holds, plus an int Xh and two more
 * strings, FileName and TemplateGuid, as a mutable record with pass-through properties. The two
 * classes share no base type or copy code here, so moving data between them means assigning each
 * property by hand, and a field added to one is not picked up by the other.
 */
namespace TorveRex.Bizlogic.@global;

public class QDCompareResult
{
    /// <summary>
    /// Int backing field for Xh, so an unset instance returns 0 rather than null, and a caller
    /// cannot tell an unassigned Xh from an explicit 0.
    /// </summary>
    private int xh;

    private string fileName;

    private string templateGuid;

    private string compareErr;

    private string danweiGCNo;

    private string danweiGCName;

    private string qingDanNo;

    private string qingDanName;

    private string errorType;

    private string a;

    public int Xh
    {
        get
        {
            return xh;
        }
        set
        {
            xh = value;
        }
    }

    public string FileName
    {
        get
        {
            return fileName;
        }
        set
        {
            fileName = value;
        }
    }

    public string TemplateGuid
    {
        get
        {
            return templateGuid;
        }
        set
        {
            templateGuid = value;
        }
    }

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
