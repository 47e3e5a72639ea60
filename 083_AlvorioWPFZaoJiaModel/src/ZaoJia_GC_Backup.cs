/*
 * Serializable backup entry: an EnumBackup kind, two int ids and a string value.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class ZaoJia_GC_Backup
    {
        public EnumBackup BackupType;
        public int ysid;
        public int recordId;
        public string value;
    }
}
