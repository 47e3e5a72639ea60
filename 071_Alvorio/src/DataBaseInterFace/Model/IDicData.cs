/*
 * Contract exposing a get-only property of string-keyed, string-valued dictionary data.
 */
using System.Collections.Generic;

namespace DataBaseInterFace.Model
{
    public interface IDicData
    {
        Dictionary<string, string> DicData { get; }
    }
}
