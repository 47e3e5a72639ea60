// Own code written for the build: the project's data items (数据项目) by name, as the province's tender update
// (065 UpdateZbViewModel_Hun) reads the project key ("项目主键") that names the project's tender folder; no part
// holds them. The key is made once, on first use, and saved with the project.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        Dictionary<string, _Property> _sjxm;

        public Dictionary<string, _Property> SJXM
        {
            get
            {
                if (_sjxm == null)
                {
                    _sjxm = new Dictionary<string, _Property>();
                    _sjxm["项目主键"] = new _Property("项目主键", false) { Value = System.Guid.NewGuid().ToString("N") };
                }
                return _sjxm;
            }
        }
    }
}
