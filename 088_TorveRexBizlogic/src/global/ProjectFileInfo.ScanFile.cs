// Written for TorveRex.Bizlogic: what 052's ScanFileUpload reads and sets for a scanned
// qualification file: the recognised fields each qualification category shows, and the state of the
// node's step in the step menu.
using System.Collections.Generic;
using TalreNex.Entities;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// The recognised (OCR) fields of each qualification category of BasicDB.ZiZhiCodes, by the
        /// category's shown name: OcrResultInfo property (a column of ztb_construction_scanfile) →
        /// caption. Which fields a category asks for is in no part: every category shows the chosen
        /// common fields of a certificate (name, number, validity). The map is built anew on each call.
        /// </summary>
        public virtual Dictionary<string, Dictionary<string, string>> GetScanFileInfo(bool reload)
        {
            Dictionary<string, Dictionary<string, string>> map = new Dictionary<string, Dictionary<string, string>>();
            foreach (string code in ComFunction.GetSplitList(context.BasicDB.ZiZhiCodes, ';'))
            {
                if (string.IsNullOrEmpty(code))
                {
                    continue;
                }
                map[GetZiZhiNameByCode(code)] = new Dictionary<string, string>
                {
                    { "name", "名称" },
                    { "certificate_number", "证书编号" },
                    { "validity_time", "有效期" },
                };
            }
            return map;
        }

        /// <summary>
        /// Sets the state of the step of <paramref name="FileCatalog"/> in the step menu of the open
        /// project (TBContext.ucStepMenu): done when the node's file passed, else not started.
        /// FileTBMsg is carried for the areas' own step menus; this one has no message mark.
        /// </summary>
        public virtual void UpdateStepMenuState(string FileCatalog, bool FileTBMsg, bool FileIsPass)
        {
            TalreNex.Controls.StepMenu menu = context.ucStepMenu;
            if (menu == null || menu.Steps == null)
            {
                return;
            }
            foreach (StepInfo step in menu.Steps)
            {
                if (step.NaviStepDisplayType == FileCatalog)
                {
                    step.NaviStepState = FileIsPass ? StepInfo.StepState.Finished : StepInfo.StepState.Start;
                }
            }
            menu.RefreshStepPanel(menu.Steps);
        }
    }
}
