// Written for TorveRex.Bizlogic: TorveRex.Bizlogic.Sense5, the fifth-generation dongle wrapper
// (GetSense5Key, GetDWName, GetNum, IsVipDateOk) that Sense5New and 080's home windows call. 009's
// Alvorio.QB.ZLGLSenDog5.Sense5 is the same wrapper (over the dongle runtime, which reports no dongle
// here): joined by derivation. validateZys, the licence ids a key must hold, is its
// lstZlglLicenseID under the name these callers use; callback is its message delegate.
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic
{
    /// <summary>Message callback of the dongle runtime.</summary>
    public delegate uint callback(uint message, UIntPtr wparam, UIntPtr lparam);

    public class Sense5 : Alvorio.QB.ZLGLSenDog5.Sense5
    {
        /// <summary>Licence ids a dongle must hold to be kept by GetSense5Key.</summary>
        public static List<uint> validateZys
        {
            get { return lstZlglLicenseID; }
            set { lstZlglLicenseID = value; }
        }

        /// <summary>Reads the dongles (0: success); pfn receives the runtime's messages.</summary>
        public static int GetSense5Key(callback pfn)
        {
            return Alvorio.QB.ZLGLSenDog5.Sense5.GetSense5Key(pfn == null ? null : new SLM.callback(pfn));
        }
    }
}
