/*
 * Reads who created a document, who last changed it and when, from the file's own metadata, and
 * returns this in a FileAuthorInfo. GetFileAuthorAndModifier checks that the file exists and
 * dispatches on the lowercased extension. PDFs go to iTextSharp, doc, docx, rtf and txt go to the
 * Aspose.Words loader, and Excel files go to a ZIP/XML reader for OpenXML packages or a
 * byte-scanning reader for .xls. Each reader builds its own result and catches its own exceptions,
 * so a failure comes back as an ErrorMessage rather than a throw. On several paths a missing name
 * becomes "未知" and a missing time falls back to the file system's last write time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// 文件作者和最后更改人获取帮助类
    /// </summary>
    public static class FileAuthorHelper
    {
        /// <summary>
        /// 获取文件作者和最后更改人
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>文件作者和最后更改人信息</returns>
        public static FileAuthorInfo GetFileAuthorAndModifier(string filePath)
        {
            // Starts as failed, so the missing-file return and the outer catch both report Success
            // false; the dispatch branches return their own result objects instead of this one.
            var result = new FileAuthorInfo { Success = false };

            try
            {
                // File.Exists also returns false for a null or empty path, so those cases end here
                // instead of throwing later.
                if (!File.Exists(filePath))
                {
                    result.ErrorMessage = "文件不存在";
                    return result;
                }

                // The extension keeps its leading dot and is lowercased, so "Report.PDF" gives
                // ".pdf"; a path with no extension gives an empty string and lands in default.
                var extension = Path.GetExtension(filePath).ToLower();

                switch (extension)
                {
                    case ".pdf":
                        return ProcessPdfFile(filePath);

                    case ".doc":
                    case ".docx":
                    case ".rtf":
                    case ".txt":
                        // Plain text and RTF files are loaded by the same Words-library routine as
                        // Word documents.
                        return ProcessWordFile(filePath);

                    case ".xls":
                    case ".xlsx":
                    case ".xlsm":
                        // ProcessExcelFile reads the extension again to choose between the ZIP
                        // reader and the legacy reader.
                        return ProcessExcelFile(filePath);

                    // Unknown types still count as a success with placeholder names and the file
                    // system time, but ErrorMessage is filled too, so a non-empty ErrorMessage
                    // alone does not mean failure.
                    default:
                        result.ErrorMessage = "不支持的文件类型";
                        // 对于不支持的文件类型，返回默认的作者和修改人信息
                        result.Author = "未知";
                        result.LastModifiedBy = "未知";
                        result.LastModifiedTime = File.GetLastWriteTime(filePath);
                        result.Success = true; // 设置为成功，以便返回默认信息
                        return result;
                }
            }
            catch (Exception ex)
            {
                // Catches what escapes this method's own calls, such as GetLastWriteTime in the
                // default branch; each per-format reader catches its own exceptions and returns a
                // result instead.
                result.ErrorMessage = $"获取文件信息时发生错误：{ex.Message}";
                return result;
            }
        }

        /// <summary>
        /// 处理PDF文件
        /// </summary>
        /// <param name="filePath">PDF文件路径</param>
        /// <returns>文件作者和修改信息</returns>
        private static FileAuthorInfo ProcessPdfFile(string filePath)
        {
            // Success is set only after the whole read finishes; any exception while opening or
            // reading skips that step and leaves just ErrorMessage.
            var result = new FileAuthorInfo();

            try
            {
                // The reader is disposed when the block ends, including when an exception leaves
                // it early.
                using (var reader = new PdfReader(filePath))
                {
                    // Every lookup below checks Info for null first, so a missing dictionary just
                    // leaves the fields unset.
                    var info = reader.Info;

                    // /Author字段
                    if (info != null && info.ContainsKey("Author"))
                    {
                        result.Author = info["Author"]?.ToString();
                    }

                    // 获取修改者信息
                    if (info != null)
                    {
                        // 优先尝试获取/LastModifiedBy字段
                        if (info.ContainsKey("LastModifiedBy"))
                        {
                            // LastModifiedBy takes priority and Modified is read only when it is
                            // absent; if neither key exists the field stays unset, and unlike the
                            // Excel path no placeholder is filled in.
                            result.LastModifiedBy = info["LastModifiedBy"]?.ToString();
                        }
                        else if (info.ContainsKey("Modified"))
                        {
                            // 某些PDF实现可能使用Modified字段
                            result.LastModifiedBy = info["Modified"]?.ToString();
                        }
                    }

                    // 获取文件修改日期
                    if (info != null && info.ContainsKey("ModDate"))
                    {
                        // A ModDate without the D: prefix is ignored here and falls through to the
                        // file system time below.
                        var modDateString = info["ModDate"]?.ToString();
                        if (!string.IsNullOrEmpty(modDateString))
                        {
                            // PDF日期格式通常为： D:20211201120000Z
                            if (modDateString.StartsWith("D:"))
                            {
                                // The length check requires the two-character prefix plus eight
                                // digits for year, month and day; a shorter value skips parsing
                                // and later takes the file time.
                                try
                                {
                                    // 至少包含年月日
                                    if (modDateString.Length >= 10)
                                    {
                                        // 移除前缀D:并取出年月日部分
                                        var dateString = modDateString.Substring(2, 8);
                                        // Worked case: "D:20211201120000Z" gives dateString
                                        // "20211201", so year 2021, month 12 and day 1.
                                        var year = int.Parse(dateString.Substring(0, 4));
                                        var month = int.Parse(dateString.Substring(4, 2));
                                        var day = int.Parse(dateString.Substring(6, 2));
                                        // The result is at midnight, dropping the time of day and
                                        // zone; int.Parse throws on non-digits and this
                                        // constructor throws on a month of 13, and both cases are
                                        // caught and replaced by the file time.
                                        result.LastModifiedTime = new DateTime(year, month, day);
                                    }
                                }
                                catch
                                {
                                    // 日期解析失败，使用文件修改日期
                                    result.LastModifiedTime = File.GetLastWriteTime(filePath);
                                }
                            }
                        }
                    }

                    // 如果没有找到修改日期，使用文件系统的修改日期
                    if (!result.LastModifiedTime.HasValue)
                    {
                        // Reached when ModDate is missing, empty, lacks the prefix or is too
                        // short; a failed parse has already set the file time, so this does not
                        // run for it.
                        result.LastModifiedTime = File.GetLastWriteTime(filePath);
                    }

                    result.Success = true;
                }
            }
            catch (Exception ex)
            {
                // Reached when opening or reading throws; any Author already read stays on the
                // result, but Success is never set to true on this path.
                result.ErrorMessage = $"读取PDF文件时出错：{ex.Message}";
            }

            return result;
        }

        /// <summary>
        /// 处理Word文件（使用Aspose.Words）
        /// </summary>
        /// <param name="filePath">Word文件路径</param>
        /// <returns>文件作者和修改信息</returns>
        private static FileAuthorInfo ProcessWordFile(string filePath)
        {
            var result = new FileAuthorInfo();

            try
            {
                // 使用Aspose.Words加载Word文档
                var doc = new Aspose.Words.Document(filePath);
                
                // The inner try separates two cases. A document that loads but whose properties
                // fail still succeeds with placeholders; one that fails to load falls to the outer
                // catch with an error.
                try
                {
                    // 获取内建文档属性
                    var builtInProps = doc.BuiltInDocumentProperties;

                    // 获取作者和最后修改者信息
                    if (builtInProps["Author"] != null)
                    {
                        // Each name is copied only when its property exists; a missing one leaves
                        // the field unset rather than "未知".
                        result.Author = builtInProps["Author"].ToString();
                    }

                    if (builtInProps["LastAuthor"] != null)
                    {
                        result.LastModifiedBy = builtInProps["LastAuthor"].ToString();
                    }

                    // 获取最后保存时间
                    var lastSaveTimeProp = builtInProps["LastSaveTime"];
                    // A save time is kept only when the property value is already a DateTime;
                    // otherwise LastModifiedTime stays unset and, unlike the PDF and Excel paths,
                    // is not replaced by the file time.
                    if (lastSaveTimeProp != null && lastSaveTimeProp.Value != null)
                    {
                        try
                        {
                            if (lastSaveTimeProp.Value is DateTime dateTime)
                            {
                                result.LastModifiedTime = dateTime;
                            }
                        }
                        catch
                        {
                            // 尝试将字符串转换为DateTime
                            if (DateTime.TryParse(lastSaveTimeProp.Value.ToString(), out DateTime parsedDate))
                            {
                                result.LastModifiedTime = parsedDate;
                            }
                        }
                    }

                    result.Success = true;
                }
                catch
                {
                    // 读取属性失败，返回基本信息
                    result.Author = "未知";
                    result.LastModifiedBy = "未知";
                    // On the Word path, only this fallback fills the date from the file system.
                    result.LastModifiedTime = File.GetLastWriteTime(filePath);
                    result.Success = true;
                }
                finally
                {
                    // 释放文档资源
                    if (doc != null)
                    {
                        try
                        {
                            // 如果文档类型提供Dispose方法则调用
                            var method = doc.GetType().GetMethod("Dispose");
                            if (method != null)
                            {
                                // Passing null as the argument list suits a parameterless Dispose;
                                // anything it throws is ignored so cleanup cannot replace the
                                // result already built.
                                method.Invoke(doc, null);
                            }
                        }
                        catch
                        {
                            // 忽略任何释放文档时的异常
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when the Document constructor throws; Success is not set true here.
                result.ErrorMessage = $"读取Word文件时出错：{ex.Message}";
            }

            return result;
        }

        /// <summary>
        /// 处理Excel文件
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <returns>文件作者和修改信息</returns>
        private static FileAuthorInfo ProcessExcelFile(string filePath)
        {
            var result = new FileAuthorInfo();

            try
            {
                // Chooses the reader by lowercased extension: OpenXML package extensions go to the
                // ZIP reader and .xls goes to the byte-level reader.
                var extension = Path.GetExtension(filePath).ToLower();

                switch (extension)
                {
                    case ".xlsx":
                    case ".xlsm":
                    case ".xltx":
                        // 对于现代Excel文件，读取ZIP结构中的core.xml
                        result = GetExcelAuthorFromZip(filePath);
                        // The helper's result replaces the local one entirely, including any
                        // ErrorMessage it set.
                        break;

                    case ".xls":
                        // 对于旧版Excel文件（.xls），尝试解析OLE结构
                        result = GetExcelAuthorFromLegacy(filePath);
                        break;

                    default:
                        // Returns before the defaults below, so an unmatched extension keeps empty
                        // names and no time.
                        result.ErrorMessage = $"不支持的Excel格式：{extension}";
                        return result;
                }

                // 如果成功获取到作者或修改人信息，确保结果标记为成功
                if (!string.IsNullOrEmpty(result.Author) || !string.IsNullOrEmpty(result.LastModifiedBy))
                {
                    result.Success = true;
                }

                // 设置默认值如果为空
                if (string.IsNullOrEmpty(result.Author))
                {
                    // Placeholders are filled after the success check above, so "未知" is never
                    // counted as a found name.
                    result.Author = "未知";
                }

                if (string.IsNullOrEmpty(result.LastModifiedBy))
                {
                    result.LastModifiedBy = "未知";
                }

                if (!result.LastModifiedTime.HasValue)
                {
                    try
                    {
                        // The legacy reader sets a time unless it threw, so this fallback mainly
                        // serves the ZIP reader when dcterms:modified is missing or unparsable or
                        // when it returned early.
                        result.LastModifiedTime = File.GetLastWriteTime(filePath);
                    }
                    catch
                    {
                        // DateTime.Now is the last resort when the file time cannot be read, so
                        // after this block LastModifiedTime always has a value.
                        result.LastModifiedTime = DateTime.Now;
                    }
                }

                // Success is forced true whenever no exception escaped, so a package without
                // core.xml still ends as a success with placeholders while keeping the helper's
                // ErrorMessage.
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = $"读取Excel文件时出错：{ex.Message}";
                // Only exceptions thrown in this method itself reach here; both helpers catch
                // their own.
                result.Success = false;
            }

            return result;
        }

        /// <summary>
        /// 从ZIP结构中获取Excel文件的作者信息（适用于.xlsx, .xlsm等现代格式）
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <returns>文件作者和修改信息</returns>
        private static FileAuthorInfo GetExcelAuthorFromZip(string filePath)
        {
            var result = new FileAuthorInfo();

            try
            {
                // OpenRead throws InvalidDataException when the file is not a ZIP archive, which
                // the first catch below turns into a format message.
                using (var archive = System.IO.Compression.ZipFile.OpenRead(filePath))
                {
                    // GetEntry matches the stored entry name, so the core properties part must sit
                    // at exactly this path inside the package.
                    var coreEntry = archive.GetEntry("docProps/core.xml");
                    var appEntry = archive.GetEntry("docProps/app.xml");

                    if (coreEntry == null)
                    {
                        // Returning here leaves every field unset; ProcessExcelFile then fills the
                        // placeholders and the file time.
                        result.ErrorMessage = "无法找到Excel文件中的核心属性信息";
                        return result;
                    }

                    using (var stream = coreEntry.Open())
                    {
                        var coreXml = System.Xml.Linq.XDocument.Load(stream);

                        // 定义命名空间
                        var dc = (System.Xml.Linq.XNamespace)"http://purl.org/dc/elements/1.1/";
                        // Elements are matched by namespace plus local name, so a document using
                        // different prefixes still matches as long as the namespace URIs agree.
                        var core = (System.Xml.Linq.XNamespace)"http://schemas.openxmlformats.org/package/2006/metadata/core-properties";
                        var dcterms = (System.Xml.Linq.XNamespace)"http://purl.org/dc/terms/";
                        var xsi = (System.Xml.Linq.XNamespace)"http://www.w3.org/2001/XMLSchema-instance";

                        // 获取作者信息
                        var creatorElement = coreXml.Descendants(dc + "creator").FirstOrDefault();
                        if (creatorElement != null)
                        {
                            // Value joins all text inside the element; an empty creator gives an
                            // empty string, which ProcessExcelFile later treats as missing.
                            result.Author = creatorElement.Value;
                        }

                        // 获取最后修改者信息
                        var lastModifiedByElement = coreXml.Descendants(core + "lastModifiedBy").FirstOrDefault();
                        // When lastModifiedBy is absent the creator is reused, so both fields can
                        // come back identical, or both null if creator was also missing.
                        if (lastModifiedByElement != null)
                        {
                            result.LastModifiedBy = lastModifiedByElement.Value;
                        }
                        else
                        {
                            // 如果没有lastModifiedBy，则使用作者作为默认值
                            result.LastModifiedBy = result.Author;
                        }

                        // 获取最后修改时间
                        var modifiedElement = coreXml.Descendants(dcterms + "modified").FirstOrDefault();
                        if (modifiedElement != null)
                        {
                            // The first lookup reads an xmlns:xsi declaration on the element
                            // itself; the second looks for an attribute in the xsi namespace whose
                            // local name is xsi, and the value only selects which branch below
                            // parses the text.
                            var xsiType = modifiedElement.Attribute(System.Xml.Linq.XNamespace.Xmlns + "xsi")?.Value
                                       ?? modifiedElement.Attributes().FirstOrDefault(a => a.Name.Namespace == xsi && a.Name.LocalName == "xsi")?.Value;
                            
                            if (xsiType == "dcterms:W3CDTF")
                            {
                                // 解析 ISO 8601 格式日期
                                if (DateTime.TryParse(modifiedElement.Value, out var modifiedTime))
                                {
                                    // DateTime.TryParse uses the current culture, and a value
                                    // ending in Z such as 2021-12-01T12:00:00Z is converted to
                                    // local time; an unparsable value leaves LastModifiedTime
                                    // unset.
                                    result.LastModifiedTime = modifiedTime;
                                }
                            }
                            else
                            {
                                // 尝试直接解析其他格式的日期
                                if (DateTime.TryParse(modifiedElement.Value, out var modifiedTime))
                                {
                                    result.LastModifiedTime = modifiedTime;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.IO.InvalidDataException)
            {
                // Non-ZIP input, such as a binary workbook saved under an .xlsx name, ends here
                // with the names unset.
                result.ErrorMessage = "文件不是有效的ZIP文件或Excel文档格式";
            }
            catch (System.IO.IOException ex)
            {
                result.ErrorMessage = $"读取文件时发生I/O错误: {ex.Message}";
            }
            catch (Exception ex)
            {
                // Any other failure, including an XmlException from a malformed core.xml, gets a
                // generic message.
                result.ErrorMessage = $"解析Excel文件时出错：{ex.Message}";
            }

            return result;
        }

        /// <summary>
        /// 从旧版Excel文件（.xls）中获取作者信息
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <returns>文件作者和修改信息</returns>
        private static FileAuthorInfo GetExcelAuthorFromLegacy(string filePath)
        {
            var result = new FileAuthorInfo();

            try
            {
                // 尝试读取OLE复合文档属性
                if (!TryReadFromOLEProperties(filePath, result))
                {
                    // 如果OLE读取失败，尝试直接解析二进制文件格式
                    if (!TryReadFromBIFFHeader(filePath, result))
                    {
                        // 作为备选方案，返回默认值
                        result.Author = "未知";
                        // Placeholders are set only when both scans fail; a scan that returns
                        // false may still leave an empty Author, which ProcessExcelFile replaces
                        // later.
                        result.LastModifiedBy = "未知";
                    }
                }

                // 获取文件修改时间
                try
                {
                    // Neither scan reads a date, so the time comes from the file system, or from
                    // the current time if that call throws.
                    result.LastModifiedTime = File.GetLastWriteTime(filePath);
                }
                catch
                {
                    result.LastModifiedTime = DateTime.Now;
                }

                // Success is set whether or not either scan found a name.
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = $"读取XLS文件时出错：{ex.Message}";
                result.Success = false;
            }

            return result;
        }
        
        /// <summary>
        /// 尝试从OLE复合文档属性中读取信息
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <param name="result">结果对象</param>
        /// <returns>是否成功读取</returns>
        private static bool TryReadFromOLEProperties(string filePath, FileAuthorInfo result)
        {
            try
            {
                // Only the first eight bytes are read through this stream; a file shorter than
                // four bytes makes the signature index throw, and the catch returns false. When
                // the signature matches, the whole file is then loaded into memory, so memory use
                // grows with file size.
                using (var fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (var binaryReader = new System.IO.BinaryReader(fileStream))
                {
                    // 读取OLE复合文档头部
                    byte[] headerBytes = binaryReader.ReadBytes(8);

                    // OLE文档签名: D0 CF 11 E0 A1 B1 1A E1
                    if (headerBytes[0] == 0xD0 && headerBytes[1] == 0xCF && 
                        headerBytes[2] == 0x11 && headerBytes[3] == 0xE0)
                    {
                        // 简化的处理：尝试根据文件中的字符串特征查找作者信息
                        byte[] fileContent = File.ReadAllBytes(filePath);
                        
                        // 常见的OLE属性字符串标识符
                        string[] oleMarkers = { "Author", "作者", "LastAuthor", "Author", "作者" };
                        
                        // 查找可能的作者字段
                        foreach (var marker in oleMarkers)
                        {
                            // Markers are tried in array order and the first one whose following
                            // bytes yield a valid name wins.
                            byte[] markerBytes = Encoding.UTF8.GetBytes(marker);
                            // index > 0 rejects both the -1 no-match result and a match at byte 0.
                            int index = IndexOfBytes(fileContent, markerBytes);
                            if (index > 0)
                            {
                                // 尝试提取标记后的字符串
                                result.Author = ExtractPossibleString(fileContent, index + markerBytes.Length, 100);
                                // Worked case: "Author" is 6 bytes, so a match at offset 500 scans
                                // up to 100 bytes from 506; an invalid candidate sets Author to an
                                // empty string and the loop moves on.
                                if (!string.IsNullOrWhiteSpace(result.Author))
                                {
                                    result.LastModifiedBy = result.Author;
                                    return true;
                                }
                            }
                        }
                        
                        // 也尝试搜索Unicode编码的字符串
                        string unicodeContent = Encoding.Unicode.GetString(fileContent);
                        // The whole file is decoded as UTF-16 little-endian, so each char index
                        // corresponds to a byte offset of twice its value.
                        foreach (var marker in oleMarkers)
                        {
                            int index = unicodeContent.IndexOf(marker, StringComparison.Ordinal);
                            if (index > 0)
                            {
                                // Worked case: "Author" found at char 40 gives byte offset (40 +
                                // 6) * 2 = 92, and up to 200 bytes from there are scanned.
                                result.Author = ExtractPossibleString(fileContent, (index + marker.Length) * 2, 200);
                                if (!string.IsNullOrWhiteSpace(result.Author))
                                {
                                    result.LastModifiedBy = result.Author;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // 忽略读取错误
            }

            // False covers a non-matching signature, no usable marker, and any read error
            // swallowed above.
            return false;
        }

        /// <summary>
        /// 尝试从BIFF文件头部信息中读取
        /// </summary>
        /// <param name="filePath">Excel文件路径</param>
        /// <param name="result">结果对象</param>
        /// <returns>是否成功读取</returns>
        private static bool TryReadFromBIFFHeader(string filePath, FileAuthorInfo result)
        {
            try
            {
                using (var fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (var binaryReader = new System.IO.BinaryReader(fileStream))
                {
                    // 读取BIFF文件头
                    ushort biffSignature = binaryReader.ReadUInt16();
                    // BinaryReader reads little-endian, so a file starting with bytes 09 08 gives
                    // biffSignature 0x0809; the second value is then used as the number of bytes
                    // to skip.
                    ushort version = binaryReader.ReadUInt16();
                    
                    // BIFF8 signature: 0x0809
                    if (biffSignature == 0x0809)
                    {
                        // 跳过头部数据
                        binaryReader.ReadBytes(version);
                        
                        // 尝试读取文件中的记录信息
                        int iterations = 0;
                        // At most 100 records are read, and the loop needs at least five bytes
                        // left before it reads the next record header.
                        while (iterations < 100 && binaryReader.BaseStream.Position < binaryReader.BaseStream.Length - 4)
                        {
                            // Each record is a two-byte type and a two-byte length, followed by
                            // that many data bytes.
                            ushort recordType = binaryReader.ReadUInt16();
                            ushort recordLength = binaryReader.ReadUInt16();
                            
                            // A length past the end of the file stops the walk instead of reading
                            // a short record.
                            if (recordLength > binaryReader.BaseStream.Length - binaryReader.BaseStream.Position)
                                break;
                                
                            byte[] recordData = binaryReader.ReadBytes(recordLength);
                            
                            // 检查特定的记录类型
                            switch (recordType)
                            {
                                // Any non-empty record of this type returns true, even if the
                                // extracted string is empty; that skips the legacy placeholders
                                // and leaves Author empty until ProcessExcelFile fills it.
                                case 0x8C:
                                    if (recordLength > 0)
                                    {
                                        var formatStr = ExtractBIFFString(recordData);
                                        result.Author = formatStr;
                                        result.LastModifiedBy = formatStr;
                                        return true;
                                    }
                                    break;
                                    
                                // This type is used only while no name has been set, and only when
                                // the extracted text is not blank.
                                case 0x55:
                                    if (recordLength > 0 && string.IsNullOrEmpty(result.Author))
                                    {
                                        var extractedText = ExtractBIFFString(recordData);
                                        if (!string.IsNullOrWhiteSpace(extractedText))
                                        {
                                            result.Author = extractedText;
                                            result.LastModifiedBy = extractedText;
                                            return true;
                                        }
                                    }
                                    break;
                            }
                            
                            // Only records that did not return count toward the limit of 100;
                            // zero-length records count as well.
                            iterations++;
                        }
                    }
                }
            }
            catch
            {
                // 忽略读取错误
            }

            return false;
        }

        /// <summary>
        /// Returns the first offset where pattern occurs in data, or -1, by comparing up to
        /// pattern.Length bytes at each start; an empty pattern matches at 0, and a pattern longer
        /// than data skips the loop and gives -1.
        /// </summary>
        private static int IndexOfBytes(byte[] data, byte[] pattern)
        {
            for (int i = 0; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 从字节数组中提取可能的字符串
        /// </summary>
        /// <param name="data">字节数据</param>
        /// <param name="startIndex">起始索引</param>
        /// <param name="maxLength">最大长度</param>
        /// <returns>提取的字符串</returns>
        private static string ExtractPossibleString(byte[] data, int startIndex, int maxLength)
        {
            // A start at or past the end, or a non-positive length, gives an empty string before
            // any scanning.
            if (startIndex >= data.Length || maxLength <= 0)
                return string.Empty;

            // The window is clipped to the array end: start 95 with max 100 on a 120-byte array
            // scans bytes 95 to 119.
            int endIndex = Math.Min(startIndex + maxLength, data.Length);
            var sb = new StringBuilder();

            // 逐字符检查是否为有效的文本字符
            for (int i = startIndex; i < endIndex; i++)
            {
                byte b = data[i];
                
                // ASCII可打印字符范围
                if (b >= 0x20 && b <= 0x7E)
                {
                    sb.Append((char)b);
                }
                // 空字符表示字符串结束
                else if (b == 0x00)
                {
                    // Only a zero byte ends the scan; other non-printable bytes, including each
                    // byte of a multi-byte UTF-8 character, are skipped, so 4A 01 6F 00 gives
                    // "Jo".
                    break;
                }
            }

            // An empty or rejected result comes back as an empty string, never null.
            string result = sb.ToString().Trim();
            
            // 过滤掉不合理的字符串
            if (IsValidAuthorName(result))
            {
                return result;
            }
            
            return string.Empty;
        }

        /// <summary>
        /// 从BIFF记录中提取字符串
        /// </summary>
        /// <param name="recordData">记录数据</param>
        /// <returns>提取的字符串</returns>
        private static string ExtractBIFFString(byte[] recordData)
        {
            if (recordData == null || recordData.Length == 0)
                return string.Empty;

            try
            {
                // 第一个字节通常是长度
                int length = recordData[0];
                
                // The first byte is taken as a character count; zero, or a count larger than the
                // bytes that follow, gives an empty string.
                if (length <= 0 || length > recordData.Length - 1)
                    return string.Empty;

                // 如果有更多数据，尝试解析为ASCII字符串
                if (recordData.Length > 1 && length > 0)
                {
                    var sb = new StringBuilder();
                    // Worked case: data 03 41 62 01 gives count 3, copies 41 and 62 and skips 01,
                    // so the result is "Ab".
                    for (int i = 1; i <= length && i < recordData.Length; i++)
                    {
                        byte b = recordData[i];
                        if (b >= 0x20 && b <= 0x7E) // ASCII printable range
                        {
                            sb.Append((char)b);
                        }
                    }
                    // Unlike ExtractPossibleString, the text is neither trimmed nor checked by
                    // IsValidAuthorName, so any printable run, including spaces only, can come
                    // back.
                    return sb.ToString();
                }
            }
            catch
            {
                // 忽略解析错误
            }

            return string.Empty;
        }

        /// <summary>
        /// 验证是否为有效的作者名称
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>是否有效</returns>
        private static bool IsValidAuthorName(string name)
        {
            // A candidate must be 2 to 100 characters after trimming, contain none of @ # $ : \ /,
            // contain none of the listed words, and hold at least one letter.
            if (string.IsNullOrWhiteSpace(name))
                return false;

            // 去除首尾空白字符
            string trimmedName = name.Trim();

            // 长度检查
            if (trimmedName.Length < 2 || trimmedName.Length > 100)
                return false;

            // 检查是否包含特殊字符
            if (trimmedName.Contains("@") || trimmedName.Contains("#") || trimmedName.Contains("$"))
                return false;
                
            // 检查是否包含文件系统相关的字符，这些通常不是作者名
            if (trimmedName.Contains(":") || trimmedName.Contains("\\") || trimmedName.Contains("/"))
                return false;

            // 排除一些常见的非作者内容
            var invalidPatterns = new[] { "file", "path", "version", "excel", "workbook", "未知", "sheet", "default", "user" };
            string lowerName = trimmedName.ToLowerInvariant();
            foreach (var pattern in invalidPatterns)
            {
                // Matching is a case-insensitive substring test: "John Smith" passes, "Username"
                // fails on "user", "C:\x" fails on the colon, and "12" fails for lacking a letter.
                if (lowerName.Contains(pattern))
                    return false;
            }

            // 至少包含一个字母（含中文）
            return trimmedName.Any(c => char.IsLetter(c));
        }
    }
}
