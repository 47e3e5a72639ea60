// Missing own code of TorveRex.Bizlogic: what the areas' bid builds ask of the project besides its
// nodes: the operation log (GenProjectInfoLog, read back as TBInfoList), and the folders a build
// carries beside the bid XML (attachments, intelligent-check files, payment orders).
using System;
using System.IO;
using System.Text;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>Appends "time step value" to the project's operation log TemplateTBInfoLogPath\tbInfo.json.</summary>
        public virtual void GenProjectInfoLog(TBContext.OperateStep step, string value)
        {
            string file = context.TemplateTBInfoLogPath + "tbInfo.json";
            DirectoryOpi.Exists(context.TemplateTBInfoLogPath, true);
            Entities.TBInfoList log = File.Exists(file)
                ? JSONHelper.DeserializeObject<Entities.TBInfoList>(File.ReadAllText(file, Encoding.UTF8)) ?? new Entities.TBInfoList()
                : new Entities.TBInfoList();
            log.TBInfoLogItem.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + step + " " + value);
            File.WriteAllText(file, JSONHelper.JsonSerializer(log), Encoding.UTF8);
        }

        /// <summary>Copies the project's attachments (TemplateAttachmentPath) into the build folder's Attachment.</summary>
        public virtual void CopyAttachmentFile(string TempPath)
        {
            CopyFolder(context.TemplateAttachmentPath, TempPath, "Attachment");
        }

        /// <summary>Copies the intelligent-check files (IntelligentPath) into the build folder's Intelligent.</summary>
        public virtual void CopyintelligentFile(string TempPath)
        {
            CopyFolder(context.IntelligentPath, TempPath, "Intelligent");
        }

        /// <summary>Copies the payment orders (PaymentOrderPath) into the build folder's PaymentOrder.</summary>
        public virtual void CopyPaymentOrderFile(string TempPath)
        {
            CopyFolder(context.PaymentOrderPath, TempPath, "PaymentOrder");
        }

        static void CopyFolder(string source, string TempPath, string name)
        {
            if (!string.IsNullOrEmpty(source) && Directory.Exists(source))
            {
                DirectoryOpi.Copy(source, Path.Combine(TempPath, name));
            }
        }
    }
}
