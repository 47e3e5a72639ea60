// Own code written for the build: the program's folder, which 086's QianZhengViewModel reads its settings
// file (config\XML\Config.xml) under.
using System;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class AttachmentCommon
    {
        /// <summary>The folder the program runs from.</summary>
        public static string AppPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
