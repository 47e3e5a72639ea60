// Own code written for the build: what KzjDjConverter reads an audited fee with. Core.Factory hands out the factory of a
// kind (FactoryEnum); the document factory gives a document's fee table (fee name -> amount) by the document's key and
// the table's kind. Nothing in the repo fills a fee table, so every table is empty.
using System.Collections.Generic;
using Interface;

namespace Alvorio.WPF.ZaoJia.Core
{
    public static class Factory
    {
        static readonly Dictionary<FactoryEnum, object> factories = new Dictionary<FactoryEnum, object>
        {
            { FactoryEnum.DocumentFactory, new DocumentFactory() }
        };

        /// <summary>The factory of that kind; null for a kind that has none.</summary>
        public static object GetFactory(FactoryEnum fe)
        {
            object f;
            return factories.TryGetValue(fe, out f) ? f : null;
        }
    }

    public class DocumentFactory
    {
        /// <summary>The document's fee table of that kind (fee name -> amount): empty, as nothing in the repo keeps one.</summary>
        public Dictionary<string, decimal> GetCurveFee(string key, StringTableEnum table)
        {
            return new Dictionary<string, decimal>();
        }
    }

    /// <summary>The kinds of a document's fee table; SH is the audited (审核) one.</summary>
    public enum StringTableEnum
    {
        SH
    }

    public static class FeesStringEnum
    {
        /// <summary>The marker in the names of the audited control-price fees (chosen: the label the converter matches).</summary>
        public const string ShKzjAndDj = "控制价";
    }
}
