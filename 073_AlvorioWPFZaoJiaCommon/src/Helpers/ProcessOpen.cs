/*
 * Records which paths each process has opened, as a dictionary from process ID to a list of paths.
 * The dictionary is kept in the named memory-mapped file "ProcessOpen", which is shared by
 * processes that open the same name. Each change reads the whole dictionary through MmfHelper,
 * edits only the current process's list and saves the whole dictionary back. InitProcessOpen must
 * run first, since the other methods use mh without a null check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    /// <summary>
    /// 文 件 名称：ProcessOpen
    /// 功能描述：进程打开，进程打开文件州判断
    /// </summary>
    public static class ProcessOpen
    {
        static MmfHelper mh;
        /// <summary>
        /// 初始化内存映像文件
        /// </summary>
        public static void InitProcessOpen()
        {
            mh = new MmfHelper();
            mh.InitMemoryMappedFile("ProcessOpen", 1024 * 1024);
        }
        /// <summary>
        /// 往内存映像文件中加入进程打开的路径信息
        /// 保存格式为键值对
        /// 键：进程ID，值：列表添加进去的路径
        /// </summary>
        /// <param name="_path"></param>
        public static void AddPathToProcess(string _path)
        {
            var pdic = mh.ReadFromMMF();//读出当前的进程字典
            if (pdic!=null)
            {
                // ReadFromMMF returns a plain object, so it is converted to the dictionary type.
                // The current process ID is the key and gets an empty list on first use.
                var dic = (Dictionary<int, List<string>>)Convert.ChangeType(pdic, typeof(Dictionary<int, List<string>>));
                int pid = Process.GetCurrentProcess().Id;
                if (!dic.ContainsKey(pid))
                {
                    dic.Add(pid, new List<string>());
                }
                // Each path is kept once per process, so adding the same path twice leaves one
                // entry.
                if (!dic[pid].Contains(_path))
                {
                    dic[pid].Add(_path);
                }
                mh.SaveToMMF(dic);
            }
            else
            {
                    // When nothing readable is in the map, a fresh dictionary holding only this
                    // process's path replaces whatever the map held.
                    Dictionary<int, List<string>> pd = new Dictionary<int, List<string>>();

                    if (pd != null)
                    {
                        int pid = Process.GetCurrentProcess().Id;
                        if (!pd.ContainsKey(pid))
                        {
                            pd.Add(pid, new List<string>());
                        }
                        if (!pd[pid].Contains(_path))
                        {
                            pd[pid].Add(_path);
                        }
                        mh.SaveToMMF(pd);
                    }
            }
        }
        /// <summary>
        /// 将某条路径文件从打开进程文件信息中移除
        /// </summary>
        /// <param name="_path"></param>
        public static void RemovePathFromProcess(string _path)
        {
            var pdic = mh.ReadFromMMF();//读出当前的进程字典
            if (pdic == null)
            {
                
            }
            else
            {
                var dic = (Dictionary<int, List<string>>)Convert.ChangeType(pdic, typeof(Dictionary<int, List<string>>));
                int pid = Process.GetCurrentProcess().Id;
                if (dic.ContainsKey(pid))
                {
                    // The map is rewritten only when a path was actually removed, and the
                    // process's key stays even if its list becomes empty.
                    if (dic[pid].Contains(_path))
                    {
                        dic[pid].Remove(_path);
                        mh.SaveToMMF(dic);
                    }
                }
            }
        }
        /// <summary>
        /// 判断某条路径是否被某个当前进程打开过
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static bool IsPathOpenedInProcess(string strPath)
        {
            var pdic = mh.ReadFromMMF();
            if (pdic!=null)
            {
                var dic = (Dictionary<int, List<string>>)Convert.ChangeType(pdic, typeof(Dictionary<int, List<string>>));
                // A path counts as open only while a process that recorded it still runs. With
                // {1200:[a], 3400:[a]}, where 1200 has exited and 3400 runs, the answer is true;
                // stale entries are skipped, not deleted.
                var kvp= dic.Where(o => o.Value.Contains(strPath));
                if (kvp.Count()>0)
                {
                    foreach (var p in kvp)
                    {
                        if (Process.GetProcesses().Where(o=>o.Id==p.Key).Count()>0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            return false;
        }
    }
}
