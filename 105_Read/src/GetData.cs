/*
 * Unpacks a packet of up to three serialized Dwgc_Data objects, fills in collections that
 * deserialization may leave null, and packs the objects back into the same layout. GetNewData
 * drives the path. FillData walks the buffer and calls SaveOpen.DeserializeToObj for each block,
 * InitData normalizes each object, and GetByte serializes them again through the same SaveOpen
 * instance. The layout is a leading 0 byte, then for each slot a 4-byte length followed by that
 * many payload bytes, where a length of 0 marks an absent second or third slot.
 */
using System;
using InterfaceModel;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
// 083 holds these tables under their model names (Data_Zhys.gDicFbfx, gLnAzfy, gLnAzfyValue, Data_Gchz.gDicRcjHz).
using ZaoJia_GC_Zhys = Alvorio.WPF.ZaoJia.Model.PricingBasis;
using ZaoJia_GC_LnAzfy = Alvorio.WPF.ZaoJia.Model.CostGroup;
using ZaoJia_GC_LnAzfyValue = Alvorio.WPF.ZaoJia.Model.CostValue;
using ZaoJia_GC_RcjHz = Alvorio.WPF.ZaoJia.Model.ResourceSummary;

namespace Read
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain use an instance
    /// through a proxy instead of a copy.
    /// </summary>
    public class GetData : MarshalByRefObject,IForDwgcData
    {
        SaveOpen m_file = new SaveOpen();
        /// <summary>
        /// Holds the DeSerType of the last packet that parsed; a failed parse leaves it unchanged,
        /// so dertype then repeats the previous call's type, or 0 on the first call.
        /// </summary>
        private int Dersertype = 0;
        /// <summary>
        /// Returns the repacked bytes, or null when parsing or reserialization fails; dertype is
        /// written in both cases.
        /// </summary>
        public byte[] GetNewData(byte[] bt,ref int dertype)
        { 
            byte[] returndata = null;
            Dwgc_Data[] data = new Dwgc_Data[3];
            if (FillData(data, bt))
            {
                Dersertype = data[0].DeSerType;
                returndata = GetByte(data);
            }
            
            dertype = Dersertype;
            return returndata;
        }

        private bool FillData(Dwgc_Data[] dwgc, byte[] bytedata)
        {
            if (bytedata == null || bytedata.Length == 0)
            {
                return false;
            }
            // The first byte must be 0, the same marker GetByte writes first.
            if (bytedata[0] != 0)
            {
                return false;
            }
            int n = 1;
            if (n < bytedata.Length)
            {
                // Lengths use BitConverter in the machine's byte order, matching how GetByte
                // writes them.
                int len = BitConverter.ToInt32(bytedata, n);
                n += sizeof(int);
                byte[] buffer = new byte[len];
                Array.Copy(bytedata, n, buffer, 0, len);
                n += len;
                if (!m_file.DeserializeToObj<Dwgc_Data>(buffer, ref dwgc[0]))
                {
                    return false;
                }
                InitData(dwgc[0]);
            }
            // If the buffer ends right after the first block, both later slots stay null and the
            // packet is still accepted.
            if (n < bytedata.Length)
            {
                int fg = BitConverter.ToInt32(bytedata, n);
                n += sizeof(int);
                // A length of 0 is how GetByte records a null slot, so no payload follows it.
                if (fg != 0)
                {
                    byte[] buffer = new byte[fg];
                    Array.Copy(bytedata, n, buffer, 0, fg);
                    n += fg;
                    if (!m_file.DeserializeToObj<Dwgc_Data>(buffer, ref dwgc[1]))
                    {
                        return false;
                    }
                    InitData(dwgc[1]);
                }
            }
            if (n < bytedata.Length)
            {
                int gl = BitConverter.ToInt32(bytedata, n);
                n += sizeof(int);
                if (gl != 0)
                {
                    byte[] buffer = new byte[gl];
                    Array.Copy(bytedata, n, buffer, 0, gl);
                    n += gl;
                    if (!m_file.DeserializeToObj<Dwgc_Data>(buffer, ref dwgc[2]))
                    {
                        return false;
                    }
                    InitData(dwgc[2]);
                }
            }
            // Every byte must be consumed, so trailing data rejects the packet. Example: a
            // 100-byte first block followed by two zero lengths gives 1+4+100+4+4 = 113 bytes, and
            // n ends at exactly 113.
            if (n != bytedata.Length)
            {
                return false;
            }
            return true;
        }
        private void InitData(Dwgc_Data dw)
        {
            // gDicHuanSuan is emptied on every loaded object, so whatever it held never reaches
            // GetByte's output.
            dw.gZhys.gDicHuanSuan.Clear();

            //反序列化后List可能为Null
            if (dw.gZhys.gDicFbfx == null)
            {
                dw.gZhys.gDicFbfx = new ObservableCollection<ZaoJia_GC_Zhys>();
            }
            if (dw.gZhys.gLnAzfy == null)
            {
                dw.gZhys.gLnAzfy = new ObservableCollection<ZaoJia_GC_LnAzfy>();
            }
            if (dw.gZhys.gLnAzfyValue == null)
            {
                dw.gZhys.gLnAzfyValue = new List<ZaoJia_GC_LnAzfyValue>();
            }
            if (dw.gGchz.gDicRcjHz == null)
            {
                dw.gGchz.gDicRcjHz = new ObservableCollection<ZaoJia_GC_RcjHz>();
            }
            if (dw.gGchz.gDicQfbl == null)
            {
                dw.gGchz.gDicQfbl = new Dictionary<string, ZaoJia_GC_Qfblb>();
            }

        }
        /// <summary>
        /// Writes the layout FillData reads, always with three length fields, so input that ended
        /// after the first block comes back longer. A failed serialization discards the partial
        /// output and returns null.
        /// </summary>
        private byte[] GetByte(Dwgc_Data[] dwgc)
        {
            List<byte> arrbyte = new List<byte>();
            byte[] obuf = null;

            obuf = m_file.SerializeToByte<Dwgc_Data>(dwgc[0]);
            if (obuf == null)
            {
                return null;
            }
            arrbyte.Add((byte)0);
            arrbyte.AddRange(BitConverter.GetBytes(obuf.Length));
            arrbyte.AddRange(obuf);

            //分包方情况
            if (dwgc[1] != null)
            {
                obuf = m_file.SerializeToByte<Dwgc_Data>(dwgc[1]);
                if (obuf == null)
                {
                    return null;
                }
                arrbyte.AddRange(BitConverter.GetBytes(obuf.Length));
                arrbyte.AddRange(obuf);
            }
            else
            {
                arrbyte.AddRange(BitConverter.GetBytes(0));

            }
            //工料分析分包情况
            if (dwgc[2] != null)
            {
                obuf = m_file.SerializeToByte<Dwgc_Data>(dwgc[2]);
                if (obuf == null)
                {
                    return null;
                }
                arrbyte.AddRange(BitConverter.GetBytes(obuf.Length));
                arrbyte.AddRange(obuf);
            }
            else
            {
                arrbyte.AddRange(BitConverter.GetBytes(0));
            }
            return arrbyte.ToArray();
        }
    }
}
