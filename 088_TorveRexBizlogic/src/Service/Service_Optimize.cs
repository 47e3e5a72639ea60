/*
 * Loads the check-menu definitions from JSON. GetCheckPoints prefers a per-area file in the config
 * folder beside the executable and otherwise falls back to an embedded resource.
 * GetCheckShowPoints always uses its embedded resource. Both log any failure and return null
 * instead of throwing.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Service
{
    public class Service_Optimize
    {
        public List<CheckMenu1> GetCheckPoints()
        {
            try
            {
                string _input = "";
                // With Area "A", the path is StartupPath\config\A_Optimize.json.
                string _path = Application.StartupPath + "\\config\\" + TBContext.Instance.Area + "_Optimize.json";
                if (System.IO.File.Exists(_path))
                {
                    _input = System.IO.File.ReadAllText(_path);
                }
                else
                {
                    _input = System.Text.Encoding.UTF8.GetString(Resources.OptimizeFormat);
                }
                
                // A malformed local file ends in the catch and returns null; it never falls back
                // to the resource.
                return JSONHelper.DeserializeObject<List<CheckMenu1>>(_input);
            }
            catch (Exception ex)
            {
                Log.Error("检测失败。异常：" + ex.ToString());
                return null;
            }
        }

        public List<CheckMenu1> GetCheckShowPoints()
        {
            try
            {
                return JSONHelper.DeserializeObject<List<CheckMenu1>>(System.Text.Encoding.UTF8.GetString(Resources.OptimizeShowFormat));
            }
            catch (Exception ex)
            {
                Log.Error("检测失败。异常：" + ex.ToString());
                return null;
            }
        }
    }
}
