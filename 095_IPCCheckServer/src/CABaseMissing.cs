// Interim: members this program calls on NorvoBex.CABase that 012_NorvoBex's CABase does not hold
// (it was written against a later NorvoBex; each CA driver implements them there). Until CABase
// gains them, these extension methods stand in and throw, so each caller's own error path shows.
// An instance member of the same name wins over an extension method, so once 012 declares them
// this file is no longer used and goes.
using System;
using NorvoBex;

// In the global namespace (like AlvoRioCA), so every caller sees it without a using.
public static class CABaseMissing
{
    private static Exception Missing(string member)
    {
        return new NotSupportedException("NorvoBex.CABase." + member + " is missing from this NorvoBex");
    }

    /// <summary>Serial number of the inserted key, read with the licence key.</summary>
    public static string GetDeviceNumWithLic(this CABase ca, string licenseKey) { throw Missing("GetDeviceNumWithLic"); }

    /// <summary>Key repair/initialisation step (1 clock, 2 key init; 0 success, 1 failure).</summary>
    public static int Repair4D2(this CABase ca, int type) { throw Missing("Repair4D2"); }

    /// <summary>Service-key certificate state ("0" bad signature, "2", "3").</summary>
    public static string CheckCert(this CABase ca) { throw Missing("CheckCert"); }

    /// <summary>PIN level of the key; 9 means the seal test runs.</summary>
    public static int CheckPinLevel(this CABase ca) { throw Missing("CheckPinLevel"); }

    /// <summary>Whether the CA's root certificates must be checked.</summary>
    public static bool NeedRootCheck(this CABase ca) { throw Missing("NeedRootCheck"); }
}
