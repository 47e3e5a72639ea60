/*
 * Turns a project XML data file into an XmData model by streaming it with XmlTextReader. The path
 * overload picks the file to open, either the first .xml file in a project folder or the path
 * itself, and passes the stream to the stream overload. That overload walks the elements while
 * keeping a stack of open tags. It fills records for configured tags through SetAttrToData and
 * SetDataEnd, and routes element text into the nearest open record. Concurrent stream reads are
 * capped by a shared counter guarded by a lock, and BuildQingBiaoTree builds a QingBiaoData tree
 * from element depths.
 */
using DAJxpEJP9NboD1BOHe;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml;
namespace Alvorio.ImportMem
{
    public partial class Import : IXml2Memery, IInit
    {
        /// <summary>
        /// 通过数据文件获取
        /// </summary>
        /// <param name="path">标准项目，项目文件夹路径，B/S项目xsd文件路径</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmData ReadDataFromXsd(string path)
        {
            Md9DAFYjCD.MethodLog(path);
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // The path is stored before any file is opened, so it is kept even when this call
            // returns null.
            this.TDj9ouHTm = path;
            FileStream fstream = null;

            // In standard-project mode the path is a folder and the file name comes from
            // vAhDy0pwUW; any other mode treats the path as the file itself.
            if (GUMDSgyXs1 == "标准项目")
            {
                if (string.IsNullOrEmpty(vAhDy0pwUW) && Directory.Exists(path))
                {
                    DirectoryInfo dir = new DirectoryInfo(path);
                    // Takes the first file whose extension is .xml in any letter case, e.g.
                    // DATA.XML, and remembers its name so later calls skip the folder search.
                    FileInfo dataFile = dir.GetFiles().FirstOrDefault(t => t.Extension.ToLower() == ".xml");
                    if (dataFile != null)
                        vAhDy0pwUW = dataFile.Name;
                    else
                    {
                        Md9DAFYjCD.WriteLog("项目文件夹中未找到数据文件");
                        return null;
                    }
                }
                // FileMode.Open makes the constructor throw if the file is missing, and this
                // method has no catch around it.
                fstream = new FileStream(Path.Combine(path, vAhDy0pwUW), System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            else if (File.Exists(path))
            {
                fstream = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            if (fstream == null)
                return null;
            // This first timing covers everything from entry to the open, including the folder
            // search.
            stopwatch.Stop();
            Md9DAFYjCD.WriteLog("文件打开时间:" + stopwatch.ElapsedMilliseconds);
            // The stream overload catches its own parsing errors and returns null, so the close
            // below is still reached in that case.
            XmData _xmdata = ReadDataFromXsd(fstream);
            stopwatch.Restart();
            fstream.Close();
            stopwatch.Stop();
            Md9DAFYjCD.WriteLog("文件关闭时间:" + stopwatch.ElapsedMilliseconds);
            // Project values held in fields are copied into DicData under fixed keys only when
            // parsing succeeded and a mode string is set.
            if (_xmdata != null && !string.IsNullOrEmpty(GUMDSgyXs1))
            {
                _xmdata.Xmxx.DicData.Add("amount_exceptTx", GUMDSgyXs1);
                _xmdata.Xmxx.DicData.Add("amount_noTax", J4kzdtWsl);
                _xmdata.Xmxx.DicData.Add("amount_tax", UKyDEKEddX);
                _xmdata.Xmxx.DicData.Add("hsbm", fy4DDF2fds);
                _xmdata.Xmxx.DicData.Add("b1", vAhDy0pwUW);
            }

            return _xmdata;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmData ReadDataFromXsd(Stream fstream)
        {
            Md9DAFYjCD.MethodLog("通过数据流获取");
            int index = 0;

            // Each read starts with cleared cursors and an empty tag stack, so state from an
            // earlier read does not carry over.
            curDx = null;
            curDw = null;
            curQd = null;
            curDe = null;
            curCs = null;
            XklD4KM7oT.Clear();

            xmData = new XmData();

            xmData.str2decimal = dataFun.Str2Decimal;


            // BDbi89pH7 is a threshold in megabytes, e.g. a 30 MB stream with threshold 20 gives
            // 30 > 20 and sets isByDwgc; a non-numeric value makes int.Parse throw before the try.
            if (!string.IsNullOrEmpty(BDbi89pH7))
            {
                var SlicingSize = int.Parse(BDbi89pH7);
                if (fstream.Length / (decimal)1024 / 1024 > SlicingSize)
                {
                    xmData.isByDwgc = true;
                    Md9DAFYjCD.WriteLog("单位工程分离模式");
                }
            }
            try
            {
                // Waits for a slot under MaxThread_Mem; the check is repeated inside the lock so
                // two callers cannot both take the last slot.
                while (true)
                {
                    if (NxVDJvKLtH < MaxThread_Mem)
                    {
                        lock (Wj3DagPa1S)
                        {
                            if (NxVDJvKLtH < MaxThread_Mem)
                            {
                                Interlocked.Increment(ref NxVDJvKLtH);
                                break;
                            }
                        }
                    }
                    Thread.Yield();
                    Thread.Sleep(1);
                }
                Md9DAFYjCD.WriteLog("开始读取，当前线程操作数" + NxVDJvKLtH);

                using (XmlTextReader reader = new XmlTextReader(fstream))
                {
                    // With no resolver the reader does not fetch external DTDs or entities named
                    // in the file.
                    reader.XmlResolver = null;
                    string currentTag = "";
                    while (reader.Read())
                    {
                        System.Threading.Thread.Yield(); // 如果有其他线程要运行，那么它将把CPU控制权转让给其它线程
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            currentTag = reader.Name;
                            var node = new FsSfSc95CeoyqSNO08(currentTag);

                            // Empty elements produce no EndElement, so pushing them would leave
                            // entries that are never popped.
                            if (!reader.IsEmptyElement)
                                XklD4KM7oT.Push(node);
                            if (DXfD1JoFF0.ContainsKey(currentTag) && (DXfD1JoFF0[currentTag].Lb == "事物" || DXfD1JoFF0[currentTag].Lb == "子节点")
                                )
                            {

                                // Keys are gathered first and removed afterwards because removing
                                // during enumeration would throw; afterwards only a KeyCode entry
                                // can remain.
                                List<string> list = new List<string>();
                                foreach (var item in DXfD1JoFF0[currentTag].DicEleName)
                                {
                                    if (item.Key != "KeyCode")//说明该值需要存放内容
                                    {
                                        list.Add(item.Key);
                                    }
                                }

                                foreach (var item in list)
                                {
                                    DXfD1JoFF0[currentTag].DicEleName.Remove(item);
                                }
                                // SetAttrToData leaves its result in curDic; the node takes it and
                                // the field is cleared for the next record. A non-null qiSDjOhNA3
                                // is what FindDataNode looks for.
                                SetAttrToData(reader, DXfD1JoFF0[currentTag], null);


                                index++;
                                node.qiSDjOhNA3 = curDic;
                                curDic = null;

                                // A self-closing tag gets no end tag, so its record is finished at
                                // once.
                                if (reader.IsEmptyElement)
                                {
                                    SetDataEnd(reader, DXfD1JoFF0[currentTag], null);
                                }
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            currentTag = reader.Name;
                            // Popping only on a name match keeps the stack in step with the pushed
                            // elements.
                            if (currentTag == XklD4KM7oT.Peek().q1YDV6ZPrW)
                                XklD4KM7oT.Pop();
                            if (DXfD1JoFF0.ContainsKey(currentTag) && DXfD1JoFF0[currentTag].Lb == "子节点")
                            {
                                // In separation mode, the latest gGcList entry still holding data
                                // is processed and cleared as soon as its 子节点 element closes.
                                var curdwgcdatas = xmData.gGcList.LastOrDefault(t => t.Datas != null && t.Datas.Count > 0);

                                if (xmData.isByDwgc)
                                {
                                    DataOperate.InitialByte(curdwgcdatas);
                                    DataOperate.DeleteData(curdwgcdatas);
                                }
                            }
                            if (DXfD1JoFF0.ContainsKey(currentTag))
                            {

                                SetDataEnd(reader, DXfD1JoFF0[currentTag], null);
                                index++;
                                // index counts openings and closings of configured records, so the
                                // thread sleeps 1 ms at 100, 200, 300 and so on.
                                if (index % 100 == 0)
                                {
                                    Thread.Sleep(1);
                                }
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.Text)
                        {
                            // The text goes into the innermost open record, under the first config
                            // key whose value equals the name of the element directly holding the
                            // text, replacing any earlier value for that key.
                            var key = XklD4KM7oT.Peek().q1YDV6ZPrW;
                            var str = key;
                            var fnode = FindDataNode();
                            if (fnode != null)
                            {
                                key = fnode.q1YDV6ZPrW;
                                foreach (var item in DXfD1JoFF0[key].DicEleName)
                                {
                                    if (item.Value == str)
                                    {
                                        if (fnode.qiSDjOhNA3.ContainsKey(item.Key))
                                            fnode.qiSDjOhNA3[item.Key] = reader.Value;
                                        else
                                            fnode.qiSDjOhNA3.Add(item.Key, reader.Value);
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The partly filled xmData is discarded and the caller gets null.
                var temp = "message:" + ex.Message;
                Md9DAFYjCD.WriteLog(temp);
                return null;
            }
            finally
            {
                // Releases the slot on every exit from the try, including the error return.
                Interlocked.Decrement(ref NxVDJvKLtH);
                Md9DAFYjCD.WriteLog("当前线程操作数" + NxVDJvKLtH);
            }

            System.Threading.Thread.Yield(); // 如果有其他线程要运行，那么它将把CPU控制权转让给其它线程
            // Runs only after a successful read, once the slot has been released.
            InitDelayData(xmData);
            return xmData;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        FsSfSc95CeoyqSNO08 FindDataNode()
        {
            // Stack<T>.ToArray lists items from top to bottom, so this finds the innermost
            // configured element with a data dictionary; null means the text lies outside any
            // record.
            foreach (var item in XklD4KM7oT.ToArray())
            {
                if (DXfD1JoFF0.ContainsKey(item.q1YDV6ZPrW) && item.qiSDjOhNA3 != null)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// 把青表数据结构化
        /// </summary>
        /// <param name="reader">文件数据流</param>
        /// <param name="QdData">青表数据载体</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void BuildQingBiaoTree(XmlReader reader, QingBiaoData QdData = null)
        {
            // QdData must be non-null, as it is dereferenced on end tags and when attaching. Nodes
            // other than elements and end tags leave newqd null and the current node unchanged.
            while (true)
            {
                QingBiaoData newqd = null;
                if (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string tag = reader.Name;
                        newqd = new QingBiaoData();
                        newqd.str2decimal = dataFun.Str2Decimal;
                        // Level is the XML depth and decides where the node is placed below.
                        newqd.Level = reader.Depth;
                        newqd.DicData.Add("MiaoShu", tag);
                        for (int i = 0; i < reader.AttributeCount; i++)
                        {
                            reader.MoveToAttribute(i);
                            newqd.DicData.Add(reader.Name, reader.Value);
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        var temp = QdData;
                        // Building stops at the end tag whose name matches the root's Mc. Any other
                        // end tag moves the current node up one level.
                        while (temp.Parent != null)
                        {
                            temp = temp.Parent;
                        }
                        if (temp.Mc == reader.Name)
                        {
                            return;
                        }
                        else QdData = QdData.Parent;
                    }
                }
                else
                    return;
                if (newqd != null)
                {
                    // A current node at depth 2 and a new element at depth 3 gives a child. Equal
                    // depth happens after a self-closing element with no end tag, so the new node
                    // becomes its sibling.
                    if (newqd.Level > QdData.Level)
                    {
                        QdData.Children.Add(newqd);
                        newqd.Parent = QdData;
                    }
                    else if (newqd.Level == QdData.Level)
                    {
                        newqd.Parent = QdData.Parent;
                        newqd.Parent.Children.Add(newqd);
                    }
                }
                // The new node becomes current, so its own children attach beneath it.
                QdData = newqd ?? QdData;
            }
        }
    }
}
