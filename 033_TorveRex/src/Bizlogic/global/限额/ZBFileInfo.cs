/*
 * Reads a tender or clarification XML file once, forward-only, and copies the text of known
 * elements into the inherited fields. For each element the name is kept and the reader moves onto
 * its content; a ZBFile or DYFile wrapper is stepped into so that its first child is matched
 * instead. After the loop the signing key field is set from the public key that was read.
 */
using System;
using System.Xml;
using TorveRex.Bizlogic.Common;

using DelSole.DotZLibCompressor;
using System.Windows.Forms;
using System.IO;
namespace TorveRex.Bizlogic.@global.限额
{
    public class ZBFileInfo : TorveRex.Bizlogic.@global.ZBFileInfo
    {
        #region 限额定制版

        public ZBFileInfo(string TmpPath) : base(TmpPath) { }

        /// <summary>
        /// 解析招标文件
        /// </summary>
        /// <param name="File"></param>
        public override void InitFormFile(string File)
        {
            isFormFile = true;
            ZBFilePath = File;//记录下招标文件的全路径
            XmlReader Reader = XmlReader.Create(File);
            bool onElement = false;
            // Read is skipped when the last pass already stopped on an element, e.g. after an
            // empty <Version/>, so that element is not passed over.
            while (onElement || Reader.Read())
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    string NodeName = Reader.Name;

                    Reader.Read();
                    if (Reader.NodeType == XmlNodeType.Element)
                    {
                        // For <ZBFile><BiaoDuanName>A, the first Read lands on BiaoDuanName, the
                        // name switches to it, and the second Read lands on "A". Whitespace
                        // between the tags stops the step-in, and "ZBFile" then matches no branch.
                        if (NodeName == "ZBFile" || NodeName == "DYFile")
                        {
                            NodeName = Reader.Name;
                            Reader.Read();
                        }

                    }
                    if (NodeName == "BiaoDuanName")
                    {
                        m_BiaoDuanMC = Reader.Value;
                        if (Reader.Value.Contains("★"))
                        {
                            // "A★B★" trims to "A★B" and splits into {"A", "B"}; a value without ★
                            // leaves the array as it was.
                            MultBiaoDuanName = Reader.Value.TrimEnd('★').Split('★');
                        }
                    }
                    else if (NodeName == "BiaoDuanNo")
                    {
                        m_BiaoDuanBM = Reader.Value;
                        if (Reader.Value.Contains("★"))
                        {
                            MultBiaoDuanNo = Reader.Value.TrimEnd('★').Split('★');
                        }
                    }
                    else if (NodeName == "ZBREncryptPublicKey" || NodeName == "DYREncryptPublicKey" || NodeName == "BDREncryptPublicKey")
                    {
                        // The three key names, like the three Guid names below, share one field,
                        // so the last one read wins.
                        m_ZBREncryptPublicKey = Reader.Value;
                    }
                    else if (NodeName == "Version")
                    {
                        m_Version = Reader.Value;
                    }
                    else if (NodeName == "ZBGuid" || NodeName == "DYGuid" || NodeName == "BDGuid")
                    {
                        m_ZBGuid = Reader.Value;
                    }
                    else if (NodeName == "CreateData")
                    {
                        // Unparsable text leaves DateTime.MinValue, because TryParse writes the
                        // default on failure.
                        DateTime.TryParse(Reader.Value, out m_CreateData);
                    }
                    else if (NodeName == "ZBRPublicKey")
                    {
                        m_ZBRPublicKey = Reader.Value;

                    }
                    else if (NodeName == "SoftName")
                    { ZBSoftName = Reader.Value; }
                    // The inner reads may already stand on the next element; handle it without reading past it.
                    onElement = Reader.NodeType == XmlNodeType.Element;
                }
            }
            Reader.Close();
            //返回有招标人公钥，但在构建实体文件的时候，没有送签字公钥，解开时会提示“不存在招标人公钥”而报错
            ZBRQianMingBase64 = m_ZBRPublicKey;
        }
        #endregion
    }

}
