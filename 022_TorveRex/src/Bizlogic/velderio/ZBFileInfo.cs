/*
 * Pulls the embedded content out of a tender XML file and unpacks it for parsing, and does so only
 * when isFormFile is set. The text of the ZBFileContent, DYFileContent and BDFileContent elements
 * goes into zb.tmp under TmpPath. FilesBase64Decoder decodes that into zb.zip, which is extracted
 * into a fresh ZB folder. With several sections, the chosen section's PBZB file is copied over
 * PBZB.xml, and the base class then parses that file.
 */
namespace TorveRex.Bizlogic.velderio
{
    using TorveRex.Bizlogic.Common;
    using System;
    using System.IO;
    using System.Xml;

    internal class ZBFileInfo : TorveRex.Bizlogic.@global.ZBFileInfo
    {
        public ZBFileInfo(string TmpPath) : base(TmpPath)
        {
        }

        public override void SeparateZBFile()
        {
            string pbzbPath;
            if (this.isFormFile)
            {
                string tmpFileName = "zb.tmp";
                string zipFileName = "zb.zip";
                FileStream stream = File.Open(base.TmpPath + @"\" + tmpFileName, FileMode.Create);
                XmlReader reader = XmlReader.Create(base.ZBFilePath);
                while (reader.Read())
                {
                    XmlNodeType nodeType = reader.NodeType;
                    if (nodeType == XmlNodeType.Element)
                    {
                        string name = reader.Name;
                        // Every occurrence of all three element names is appended to the same temp
                        // file in document order, so their chunks join into one stream.
                        if (((name == "ZBFileContent") || (name == "DYFileContent")) || (name == "BDFileContent"))
                        {
                            int count;
                            // Moves from the start tag to its text node so ReadValueChunk can read
                            // the value in chunks of 1000 characters.
                            reader.Read();
                            char[] buffer = new char[0x3e8];
                            while ((count = reader.ReadValueChunk(buffer, 0, 0x3e8)) != 0)
                            {
                                for (int i = 0; i < count; i++)
                                {
                                    // Convert.ToByte throws OverflowException for any character
                                    // above code 255, so the content must be single-byte text.
                                    byte value = Convert.ToByte(buffer[i]);
                                    // Only spaces are dropped, while line breaks and tabs are
                                    // still written.
                                    if (value != 0x20)
                                    {
                                        stream.WriteByte(value);
                                    }
                                }
                            }
                        }
                    }
                }
                stream.Close();
                reader.Close();
                new Base64Encoding.FilesEncoding.FilesBase64Decoder(base.TmpPath + @"\" + tmpFileName, base.TmpPath + @"\" + zipFileName).Decode();
                // Deleting the old ZB folder keeps files from an earlier extraction from mixing
                // with this one.
                if (Directory.Exists(base.TmpPath + @"\ZB"))
                {
                    Directory.Delete(base.TmpPath + @"\ZB", true);
                }
                new Bizlogic.Common.ZipFile().UnZipFile(base.TmpPath + @"\" + zipFileName, base.TmpPath + @"\ZB", "");
                pbzbPath = base.TmpPath + @"\ZB\PBZB.xml";
                if (base.MultBiaoDuanNo != null)
                {
                    // Slashes are stripped from the section number, so "A/01" gives PBZB_A01.xml.
                    string pbzbFileName = "PBZB_" + base.MultBiaoDuanNo[base.MultIndex].Replace("/", "") + ".xml";
                    if (!File.Exists(base.TmpPath + @"\ZB\" + pbzbFileName))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("PBZB文件不存在!");
                        // Returning here skips SpearetePBZB and leaves m_BiaoDuanBM and
                        // m_BiaoDuanMC unchanged.
                        return;
                    }
                    else
                    {
                        File.Copy(base.TmpPath + @"\ZB\" + pbzbFileName, pbzbPath, true);
                        this.m_BiaoDuanBM = base.MultBiaoDuanNo[base.MultIndex];
                        this.m_BiaoDuanMC = base.MultBiaoDuanName[base.MultIndex];
                    }
                }
                // When MultBiaoDuanNo is null, the PBZB.xml from the archive is parsed as
                // extracted.
                base.SpearetePBZB(pbzbPath);
            }
        }
    }
}
