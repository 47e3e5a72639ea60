/*
 * Caches parsed expressions by their source text through weak references. A parsed tree is reused
 * while something else keeps it alive, and the garbage collector may reclaim it otherwise. On a
 * miss the indexer parses with CalcEngine.Parse and stores the new tree under that text, replacing
 * any dead entry.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QingBiao
{
    [System.Reflection.Obfuscation]
    internal class ExpressionCache
    {
        Dictionary<string, WeakReference> _dct = null;
        CalcEngine _ce = null;
        int _hitCount = 0;

        public ExpressionCache(CalcEngine ce)
        {
            _ce = ce;
            _dct = new Dictionary<string, WeakReference>();
        }

        #region ** object model

        public Expression this[string expression]
        {
            get
            {
                Expression x = null;
                WeakReference wr;
                // Pruning is considered only when the key existed but its target had been
                // collected and the cache holds over 100 entries. The post-incremented counter
                // lets 101 such misses pass, and RemoveDeadReferences runs on the 102nd.
                if (_dct.TryGetValue(expression, out wr) && wr.IsAlive)
                {
                    x = wr.Target as Expression;
                }
                else
                {
                    if (wr != null)
                    {
                        if (_dct.Count > 100)
                        {
                            if (_hitCount++ > 100)
                            {
                                RemoveDeadReferences();
                                _hitCount = 0;
                            }
                        }
                    }

                    x = _ce.Parse(expression);
                    _dct[expression] = new WeakReference(x);
                }
                return x;
            }
        }
        #endregion

        /// <summary>
        /// Removing a key while enumerating Keys would throw. So each pass removes at most one dead
        /// entry, breaks out, and restarts until a full pass finds none.
        /// </summary>
        void RemoveDeadReferences()
        {
            bool finished = false;

            while (!finished)
            {
                finished = true;
                foreach (var key in _dct.Keys)
                {
                    if (!_dct[key].IsAlive)
                    {
                        _dct.Remove(key);
                        finished = false;
                        break;
                    }
                }
            }
        }
    }
}
