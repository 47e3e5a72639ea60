// Own code written for the build: the report parameters a project keeps as switches (ProjectInfoRecord's
// calculation mode reads ParamName.ParamOtherBaseFunction); an unset parameter is off.
using System.Collections.Generic;

namespace Alvorio.WPF.BriraLin.BriraLinModel.Model
{
    public enum ParamName
    {
        /// <summary>The new cost calculation (other bases) is used.</summary>
        ParamOtherBaseFunction
    }

    public class ReportParamService
    {
        private readonly Dictionary<ParamName, bool> _values = new Dictionary<ParamName, bool>();

        public bool GetParamValue(ParamName name)
        {
            bool value;
            return _values.TryGetValue(name, out value) && value;
        }

        public void SetParamValue(ParamName name, bool value)
        {
            _values[name] = value;
        }
    }
}
