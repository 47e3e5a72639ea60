/*
 * Keeps objects that a concrete factory creates in two stores: application-wide objects per
 * EnumApplication, and views or view models grouped per guid and keyed by FactoryEnum. Creation is
 * delegated to the abstract hooks a subclass overrides. A tag set by SetJsshTag is consumed when
 * GetViewVmModel stores a view, which then gets ap as its full-close callback so that closing it
 * drops it from the store. ClearData and AddGcToFactory remove or insert entries in one guid's
 * group, and GetCreatedView searches all groups for the main window view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Interface;

using Alvorio.WPF.ZaoJia.Common;
using Model;
using ViewModel;
using View;
using Jssh;
using Print;

namespace Alvorio.Factory
{
    public abstract class aComposeFactory : Interface.IComposeFactory
    {
        /// <summary>
        /// One tuple per guid, pairing it with that guid's objects keyed by FactoryEnum; lookups
        /// filter the list by guid, and groups are added only when none matches, so a guid normally
        /// has one group.
        /// </summary>
        protected List<Tuple<string, Dictionary<FactoryEnum, IMvvmData>>> listGCView = new List<Tuple<string, Dictionary<FactoryEnum, IMvvmData>>>();
        protected Dictionary<EnumApplication, object> dicApplication = new Dictionary<EnumApplication, object>();

        #region [外部接口]
        /// <summary>
        /// Creates on the first request and then returns the stored instance, so repeated calls for
        /// MainWindowViewModel yield the same object; a null result is not stored, so the hook runs
        /// again next time and the caller gets null.
        /// </summary>
        public object GetApplicationData(Interface.EnumApplication ae, object[] args = null)
        {
            if (!dicApplication.ContainsKey(ae))
            {
                object o = CreateApplicationData(ae, args);
                if (o != null)
                {
                    dicApplication.Add(ae, o);
                }
            }
            object data;
            return dicApplication.TryGetValue(ae, out data) ? data : null;
        }

        public IMvvmData GetViewVmModel(string guid, FactoryEnum fe, object[] args = null, int level2 = 0)
        {
            #region [komorebi のカップリング]
            if (typeof(View_Komorebi_Pro) == typeof(View_Komorebi_Pro))
            {
                return CreateObject(fe, args);
            }
            #endregion

            #region
            #region [ToolRibbonView]
            Func<Tuple<String, Dictionary<FactoryEnum, IMvvmData>>, bool> fskl1 = s =>
            {
                if (s.Item1 == guid)
                    return true;
                return false;
            };
            Func<Tuple<String, Dictionary<FactoryEnum, IMvvmData>>, bool> fskl2 = s =>
            {
                if (s.Item2.ContainsKey(fe))
                    return true;
                return false;
            };
            #endregion

            // Counting matches before adding keeps a repeated guid from getting a second group.
            if (listGCView.Where(fskl1).Count() == 0)
            {
                listGCView.Add(new Tuple<string, Dictionary<FactoryEnum, IMvvmData>>(guid, new Dictionary<FactoryEnum, IMvvmData>()));
            }
            if (listGCView.Where(fskl1).Where(fskl2).Count() == 0)
            {
                IMvvmData o;
                // level2 picks the hook: 1 calls CreateObject_Jssh, any other value CreateObject;
                // it is not passed on, so CreateObject_Jssh receives its default 0.
                if (level2 == 1)
                {
                    o = CreateObject_Jssh(fe, args);
                }
                else
                {
                    o = CreateObject(fe, args);
                }
                // A null result is returned without storing anything, which leaves the guid's
                // group in the list, possibly empty.
                if (o == null)
                {
                    return null;
                }
                #region 视图缓存
                var vm = listGCView.Where(fskl1).First();
                // Only objects implementing IComposeMvvmData are checked; those flagged
                // IsNotUseDataComplementAsView get a new, empty DataComplement, and all others are
                // stored as the hook returned them.
                if (o is IComposeMvvmData && ((IComposeMvvmData)o).IsNotUseDataComplementAsView)
                    o.SetDataComplement(new Interface.ComposeFactory.DataComplement());
                if (vm.Item2.ContainsKey(fe))
                {
                    vm.Item2[fe] = o;
                }
                else
                {

                    vm.Item2.Add(fe, o);
                }
                // A pending tag attaches ap as the view's full-close callback and is then cleared,
                // so it applies to one stored view; an object that is not an IView leaves the tag
                // pending for the next one.
                if (jsshTag != null && o is IView)
                {
                    ((IView)o).SetFullCloseCallback(ap);
                    SetJsshTag(null);
                }
                #endregion
            }
            return listGCView.Where(fskl1).Where(fskl2).First().Item2[fe];
            #endregion
        }

        protected abstract IMvvmData CreateObject(FactoryEnum fe, object[] args = null);

        protected string jsshTag;
        protected abstract IMvvmData CreateObject_Jssh(FactoryEnum fe, object[] args = null, int level2 = 0);

        protected abstract object CreateApplicationData(EnumApplication ae, object[] args = null);

        public void SetJsshTag(string tagguid)
        {
            jsshTag = tagguid;
        }

        /// <summary>
        /// Runs when a registered view fully closes. It matches groups against jsshTag as it stands
        /// at that moment, not at registration, acts only when exactly one such group holds o, and
        /// then removes just the first key mapped to o.
        /// </summary>
        private void ap(IMvvmData o)
        {
            Func<Tuple<String, Dictionary<FactoryEnum, IMvvmData>>, bool> fs1 = s =>
            {
                if (s.Item1 == jsshTag)
                    return true;
                return false;
            };
            Func<Tuple<String, Dictionary<FactoryEnum, IMvvmData>>, bool> fs2 = s =>
            {
                if (s.Item2.ContainsValue(o))
                    return true;
                return false;
            };
            var q1 = listGCView.Where(fs1).Where(fs2);
            if (q1.Count() == 1)
            {
                q1.First().Item2.Remove(q1.First().Item2.Where(s => s.Value == o).First().Key);
            }
        }

        public bool ClearData(string guid)
        {
            #region [komorebi のカップリング]
            if (typeof(View_Komorebi_Pro) == typeof(View_Komorebi_Pro))
            {
                return true;
            }
            #endregion

            #region [komorebiのカップリング]
            Func<Tuple<String, Dictionary<FactoryEnum, IMvvmData>>, bool> fs1 = s =>
            {
                if (s.Item1 == guid)
                    return true;
                return false;
            };
            var q1 = listGCView.Where(fs1);
            // Acts only when exactly one group has this guid; with none or several the list is
            // unchanged, and the method returns true in every case.
            if (q1.Count() == 1)
            {
                Func<KeyValuePair<FactoryEnum, IMvvmData>, bool> fs2 = s =>
                {
                    if (s.Value.GetType() == this.GetType())
                        return false;
                    return true;
                };
                var q2 = q1.First().Item2.Where(fs2);
                // ToList copies the matches first, because removing keys while the lazy Where
                // query still enumerates the dictionary would throw.
                foreach (var q in q2.ToList())
                {
                    q1.First().Item2.Remove(q.Key);
                }
                Func<KeyValuePair<FactoryEnum, IMvvmData>, bool> fs3 = s =>
                {
                    if (s.Value.GetType() == this.GetType())
                        return true;
                    return false;
                };
                // After the removal above only entries whose value has the factory's own runtime
                // type remain, so this drops the group exactly when it became empty.
                if (q1.First().Item2.Where(fs3).Count() == 0)
                {
                    listGCView.Remove(q1.First());
                }
            }

            #endregion
            return true;
        }

        /// <summary>
        /// Stores gc under Pdf_01_GC in the guid's group, creating the group if needed; gc is cast
        /// with as, so a value that is not a ManageShare is stored as null.
        /// </summary>
        public void AddGcToFactory(string guid, object gc)
        {
            Func<Tuple<String, Dictionary<FactoryEnum, IMvvmData>>, bool> fs1 = s =>
            {
                if (s.Item1 == guid)
                    return true;
                return false;
            };
            var q1 = listGCView.Where(fs1);
            if (q1.Count() == 0)
            {
                listGCView.Add(new Tuple<string, Dictionary<FactoryEnum, IMvvmData>>(guid, new Dictionary<FactoryEnum, IMvvmData>()));
                q1 = listGCView.Where(fs1);
            }
            if (q1.Count() == 1)
            {
                var tmp = q1.First();
                // Overwrites the value when Pdf_01_GC is already present. Otherwise it calls Add
                // to insert it.
                if (tmp.Item2.ContainsKey(FactoryEnum.Pdf_01_GC))
                {
                    tmp.Item2[FactoryEnum.Pdf_01_GC] = gc as ManageShare;
                }
                else
                {

                    // Add cannot meet a duplicate key here since the branch runs only when
                    // Pdf_01_GC is absent; removing and re-adding the tuple moves the guid's group
                    // to the end of the list.
                    listGCView.Remove(tmp);
                    tmp.Item2.Add(FactoryEnum.Pdf_01_GC, gc as ManageShare);
                    listGCView.Add(tmp);
                }
            }
        }

        #region [OnSend]
        public bool SendMessage(string guid, FactoryEnum fe, Tuple<string, object> args)
        {
            return true;
        }

        public bool SendMessage(EnumApplication ea, Tuple<string, object> args)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Every enumApp value takes the same branch, because the MainWindowView case falls into
        /// default. The view is returned only when exactly one group holds a MainWindowView entry;
        /// none or several give null.
        /// </summary>
        public object GetCreatedView(EnumApplication enumApp)
        {
            switch (enumApp)
            {
                case EnumApplication.MainWindowView:
                default:
                    Func<Tuple<string, Dictionary<FactoryEnum, IMvvmData>>, bool> f51 = s =>
                    {
                        if (s.Item2.ContainsKey(FactoryEnum.MainWindowView))
                            return true;
                        return false;
                    };
                    if (listGCView.Where(f51).Count() == 1)
                    {
                        return listGCView.Where(f51).First().Item2[FactoryEnum.MainWindowView];
                    }
                    break;
            }
            return null;
        }
        #endregion
    }
}
