/*
 * Reads one or more OLE DB database files into a shared DataSet and writes their contents as one
 * XML document saved to a path. ExportToXml first builds a root element from one of two sources.
 * If State is -1, it uses the first file's form table. Otherwise it uses a settings table loaded
 * from the file at index State. Then, for every other file, it reloads dtFiles with
 * ReadProjectDBFile and appends a form element whose child lists come from the Append*Xml methods
 * in a fixed order. Because ReadProjectDBFile and LoadSettings clear dtFiles before filling it,
 * each Append method sees only the most recently read file. Column, element and attribute names,
 * SQL text and literals are all looked up by numeric id through Str.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data;
using System.Data.OleDb;
using Alvorio.ZTB.Core;
namespace gjb8FNU3Pm5yQefWeOD
{
    internal class BidFileXmlExporter
    {

        /// <summary>
        /// Holds the tables of the file most recently read. Every reader clears it first, and every
        /// Append method looks tables up here by name.
        /// </summary>
        System.Data.DataSet dtFiles = new System.Data.DataSet();
        /// <summary>
        /// Fallback text written for most attributes whose cell is empty. It is resolved once, when
        /// the type is first used.
        /// </summary>
        static string sDefaultData = Str(5814);
        PdfWriterDialog.TELLANOCreate ofrmcall = null;
        /// <summary>
        /// Ids that SetDetailAttributes uses both as the attribute name and as the source column
        /// name, in this order.
        /// </summary>
        static readonly int[] DetailColumns = { 4694, 4706, 23938, 39390, 54124, 23948, 23958, 30236, 3918 };
        public BidFileXmlExporter(PdfWriterDialog.TELLANOCreate frm)
        {
            ofrmcall = frm;
        }

        /// <summary>
        /// Resolves a numeric id through the shared string table. Every name, query and literal in
        /// this class passes through here.
        /// </summary>
        private static string Str(int id)
        {
            return StringResources.StringTable.SHhuG63R74(id);
        }

        /// <summary>
        /// Reads the column whose name is Str(column) and returns its ToString text. A DBNull cell
        /// gives an empty string. A column name the table lacks throws ArgumentException.
        /// </summary>
        private static string Cell(DataRow row, int column)
        {
            return row[Str(column)].ToString();
        }

        /// <summary>
        /// Same as Cell, but an empty or DBNull cell yields fallback instead of an empty string.
        /// </summary>
        private static string CellOr(DataRow row, int column, string fallback)
        {
            string value = Cell(row, column);
            if (string.IsNullOrEmpty(value))
                return fallback;
            return value;
        }

        private static string NumberText(DataRow row, int column)
        {
            string value = Str(386);
            if (!string.IsNullOrEmpty(Cell(row, column)))
                value = Convert.ToDouble(row[Str(column)]).ToString();
            return value;
        }

        private static double ToNumber(DataRow row, int column)
        {
            double value = 0d;
            if (!string.IsNullOrEmpty(Cell(row, column)))
                value = Convert.ToDouble(row[Str(column)]);
            return value;
        }

        /// <summary>
        /// Formats the number with the format string Str(259418) and passes the text to
        /// DataExport.DataSetXmlExporter.TrimFractionZeros. An empty cell is formatted as 0.
        /// </summary>
        private static string TrimmedNumber(DataRow row, int column)
        {
            return DataExport.DataSetXmlExporter.TrimFractionZeros(ToNumber(row, column).ToString(Str(259418)));
        }

        /// <summary>
        /// Casts the cell to bool and picks one of two strings. A DBNull or non-bool cell throws
        /// InvalidCastException, so these columns must hold real booleans.
        /// </summary>
        private static string FlagText(DataRow row, int column)
        {
            return (bool)row[Str(column)] ? Str(24684) : Str(24636);
        }

        //保存数据到文件
        public void ExportToXml(string DBType, string[] DBFiles, int State, string SaveFilePath)
        {
            // DBType chooses the query variants and extra lists. DBFiles lists the database paths.
            // State is -1 or the index of the file that supplies settings. The whole document is
            // built in memory and written only at the end, so an exception at any step leaves
            // SaveFilePath untouched.
            XmlDocument brxFileXmlDoc = new XmlDocument();
            XmlNode brxFileXmlDec = brxFileXmlDoc.CreateXmlDeclaration(Str(256598), Str(256608), null);
            brxFileXmlDoc.AppendChild(brxFileXmlDec);
            XmlNode ProjectNode = brxFileXmlDoc.CreateElement(Str(27410));
            XmlElement ProjectElement = (XmlElement)ProjectNode;
            // Without a settings file, the root takes one value from the first file's form table
            // and defaults for the rest. This reads DBFiles[0] and throws if the array is empty.
            if (State == -1)
            {
                ReadProjectDBFile(DBType, DBFiles[0]);
                ProjectElement.SetAttribute(Str(256622), sDefaultData);
                ProjectElement.SetAttribute(Str(224), ReplaceZero(GetRowsValueJSType(dtFiles.Tables[Str(256646)], Str(256658)), sDefaultData));
                ProjectElement.SetAttribute(Str(50424), sDefaultData);
                ProjectElement.SetAttribute(Str(2428), sDefaultData);
                ProjectElement.SetAttribute(Str(8682), sDefaultData);
                ProjectElement.SetAttribute(Str(8370), sDefaultData);
                ProjectElement.SetAttribute(Str(8384), sDefaultData);
                ProjectElement.SetAttribute(Str(4312), sDefaultData);
                ProjectElement.SetAttribute(Str(4398), sDefaultData);
                // The two timestamps come from separate DateTime.Now calls, so they can differ if
                // the clock moves between them.
                ProjectElement.SetAttribute(Str(254990), System.DateTime.Now.ToString(Str(256670)));
                ProjectElement.SetAttribute(Str(255006), System.DateTime.Now.ToString(Str(256670)));
                brxFileXmlDoc.AppendChild(ProjectNode);
            }
            else
            {
                // State must be a valid index into DBFiles. Only the settings table is loaded
                // here; the form tables are read later in the loop.
                LoadSettings(DBFiles[State]);
                DataTable settingsTable = dtFiles.Tables[Str(58712)];
                ProjectElement.SetAttribute(Str(256622), sDefaultData);
                ProjectElement.SetAttribute(Str(224), ReplaceZero(GetRowsValue(settingsTable, Str(256658)), sDefaultData));
                ProjectElement.SetAttribute(Str(50424), ReplaceZero(GetRowsValue(settingsTable, Str(256694)), sDefaultData));
                ProjectElement.SetAttribute(Str(2428), sDefaultData);
                ProjectElement.SetAttribute(Str(8682), sDefaultData);
                // This overload returns sDefaultData when the key is absent or blank, and it skips
                // ReplaceZero, so substrings that ReplaceZero would strip are kept.
                ProjectElement.SetAttribute(Str(26840), GetRowsValue(settingsTable, Str(256706), sDefaultData));
                ProjectElement.SetAttribute(Str(8370), sDefaultData);
                ProjectElement.SetAttribute(Str(8448), sDefaultData);
                ProjectElement.SetAttribute(Str(8384), sDefaultData);
                ProjectElement.SetAttribute(Str(4312), sDefaultData);
                ProjectElement.SetAttribute(Str(4398), sDefaultData);
                ProjectElement.SetAttribute(Str(254990), System.DateTime.Now.ToString(Str(256670)));
                ProjectElement.SetAttribute(Str(255006), System.DateTime.Now.ToString(Str(256670)));
                brxFileXmlDoc.AppendChild(ProjectNode);

                XmlNode infoNode = brxFileXmlDoc.CreateElement(Str(203288));
                XmlElement infoElement = (XmlElement)infoNode;
                infoElement.SetAttribute(Str(32408), GetRowsValue(settingsTable, Str(256718)));
                // When the key is missing, the fallback Str(386) also goes through ReplaceZero, so
                // what is written is whatever that fallback becomes after stripping.
                infoElement.SetAttribute(Str(256730), ReplaceZero(GetRowsValue(settingsTable, Str(256738), Str(386)), sDefaultData));
                infoElement.SetAttribute(Str(256746), ReplaceZero(GetRowsValue(settingsTable, Str(256758)), sDefaultData));

                // Maps the setting text to a code. Five values are recognised, and any other
                // value, including an empty or missing setting, gets the same code as the first
                // match.
                string optionValue = GetRowsValue(settingsTable, Str(256770));
                string optionCode;
                if (optionValue == Str(29724))
                    optionCode = Str(386);
                else if (optionValue == Str(256794))
                    optionCode = Str(2308);
                else if (optionValue == Str(256802))
                    optionCode = Str(2314);
                else if (optionValue == Str(256810))
                    optionCode = Str(2320);
                else if (optionValue == Str(256818))
                    optionCode = Str(14288);
                else
                    optionCode = Str(386);
                infoElement.SetAttribute(Str(256782), optionCode);

                infoElement.SetAttribute(Str(256826), ReplaceZero(GetRowsValue(settingsTable, Str(256836), Str(386)), sDefaultData));
                infoElement.SetAttribute(Str(256846), ReplaceZero(GetRowsValue(settingsTable, Str(256858), sDefaultData), sDefaultData));
                ProjectNode.AppendChild(infoNode);
            }

            // Every file except the settings file becomes a form element. When State is -1,
            // DBFiles[0] is included and read a second time.
            for (int i = 0; i < DBFiles.Length; i++)
            {
                if (i == State)
                    continue;

                // This replaces all tables in dtFiles, so every Append call below this line reads
                // this file only.
                ReadProjectDBFile(DBType, DBFiles[i]);
                XmlNode formNode = brxFileXmlDoc.CreateElement(Str(256646));
                XmlElement formElement = (XmlElement)formNode;
                DataTable formTable = dtFiles.Tables[Str(256646)];
                // Rows here are key/value pairs. Only four keys are copied, others are ignored,
                // and a repeated key overwrites the earlier value because SetAttribute replaces an
                // existing attribute.
                for (int f = 0; f < formTable.Rows.Count; f++)
                {
                    DataRow row = formTable.Rows[f];
                    string key = Cell(row, 1608);
                    if (key == Str(256898))
                        formElement.SetAttribute(Str(89036), Cell(row, 256910));
                    else if (key == Str(256924))
                        formElement.SetAttribute(Str(49174), Cell(row, 256910));
                    else if (key == Str(256936))
                        formElement.SetAttribute(Str(21604), Cell(row, 256910));
                    else if (key == Str(4446))
                        formElement.SetAttribute(Str(21616), Cell(row, 256910));
                }
                formElement.SetAttribute(Str(256948), sDefaultData);
                formElement.SetAttribute(Str(256968), sDefaultData);
                formElement.SetAttribute(Str(87304), Str(256986));
                formElement.SetAttribute(Str(257008), Str(257032));
                ProjectNode.AppendChild(formNode);

                // For this DBType an extra info list is written first and a flag list last. The
                // call order fixes the order of the child elements in the output.
                if (DBType == Str(256582))
                {
                    AppendExtraInfoXml(DBType, formNode, brxFileXmlDoc);
                }
                AppendNodeXml(DBType, formNode, brxFileXmlDoc);
                AppendGroupedListXml(DBType, formNode, brxFileXmlDoc);
                AppendTwoLevelListXml(DBType, formNode, brxFileXmlDoc);
                AppendSimpleListXml(DBType, formNode, brxFileXmlDoc);
                AppendPriceListXml(DBType, formNode, brxFileXmlDoc);
                AppendAmountListXml(DBType, formNode, brxFileXmlDoc);
                AppendDetailListXml(DBType, formNode, brxFileXmlDoc);
                AppendLevelListXml(DBType, formNode, brxFileXmlDoc);
                AppendRateListXml(DBType, formNode, brxFileXmlDoc);
                AppendCostListXml(DBType, formNode, brxFileXmlDoc);
                if (DBType == Str(256582))
                {
                    AppendFlagListXml(DBType, formNode, brxFileXmlDoc);
                }
                // Pumps the Windows message queue between files so the UI keeps updating during a
                // long export.
                System.Windows.Forms.Application.DoEvents();
            }
            // XmlDocument.Save creates or overwrites the file at this path.
            brxFileXmlDoc.Save(SaveFilePath);
        }
        //得到字符串中对应分段的值
        private string GetRowsValueJSType(System.Data.DataTable table, string key)
        {
            // Sets RowFilter on the table's shared DefaultView and leaves it set after returning.
            // Returns column Str(256910) of the first matching row, or an empty string when
            // nothing matches.
            System.Data.DataView _DataView = table.DefaultView;
            _DataView.RowFilter = Str(257070) + key + Str(24740);
            if (_DataView.Count > 0)
                return _DataView[0][Str(256910)].ToString();
            else
                return "";
        }
        //得到字符串中对应分段的值

        private string GetRowsValue(System.Data.DataTable table, string key)
        {
            // Same lookup as GetRowsValueJSType. A match whose value is empty still returns an
            // empty string rather than a fallback.
            System.Data.DataView _DataView = table.DefaultView;
            _DataView.RowFilter = Str(257070) + key + Str(24740);
            if (_DataView.Count > 0)
                return _DataView[0][Str(256910)].ToString();
            else
                return "";
        }
        /// <summary>
        /// Returns evdebex when the key is missing or its value is empty, so a row with a blank value
        /// counts as absent.
        /// </summary>
        private string GetRowsValue(System.Data.DataTable table, string key, string evdebex)
        {
            System.Data.DataView _DataView = table.DefaultView;
            _DataView.RowFilter = Str(257070) + key + Str(24740);
            string strValue = "";
            if (_DataView.Count > 0)
                strValue = _DataView[0][Str(256910)].ToString();
            // An empty value and an absent key both fall through to evdebex here.
            if (string.IsNullOrEmpty(strValue))
                return evdebex;
            else
                return strValue;
        }
        //读取最原始文件
        private void ReadProjectDBFile(string DBType, string FilePath)
        {
            // Without this Clear, Fill would add this file's rows to the tables of the previously
            // read file under the same names.
            if (dtFiles.Tables.Count > 0)
            {
                dtFiles.Tables.Clear();
            }
            // The path is placed between two fixed connection-string parts, so the same connection
            // form is used for every file.
            OleDbConnection connCar = new OleDbConnection(Str(255808) + FilePath + Str(255902));
            OleDbDataAdapter adpCar = new OleDbDataAdapter();
            string @sql = "";
            // DbDataAdapter.Fill opens a closed connection and closes it again itself. The finally
            // block closes the connection only if an exception leaves it open.
            try
            {
                sql = Str(257090);
                adpCar = new OleDbDataAdapter(sql, connCar);
                // Each Fill creates a table named by the second argument. The Append methods find
                // tables by these names, so a renamed table here must be renamed there too.
                adpCar.Fill(dtFiles, Str(256646));

                sql = Str(257130);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(257194));

                sql = Str(257206);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(257270));

                sql = Str(257282);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(257348));

                sql = Str(257362);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(257428));

                sql = Str(257442);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(49202));

                // The two DBType branches run different queries but fill the same table name, so
                // the Append methods need no DBType check to find these tables.
                if (DBType == Str(256368))
                {
                    sql = Str(257506);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(257596));
                }
                else
                {
                    sql = Str(257608);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(257596));
                }

                sql = Str(257672);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(257736));

                if (DBType == Str(256368))
                {
                    sql = Str(257748);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(257842));
                }
                else
                {
                    sql = Str(257858);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(257842));
                }

                sql = Str(257926);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(258014));

                if (DBType == Str(256368))
                {
                    sql = Str(258024);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(258118));
                }
                else
                {
                    sql = Str(258134);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(258118));
                }

                // These six tables are loaded only for this DBType. The extra info, flag, child
                // and sub lists that read them are called only for the same DBType.
                if (DBType == Str(256582))
                {
                    sql = Str(258202);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(27928));

                    sql = Str(258298);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(27588));

                    sql = Str(258370);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(258442));

                    sql = Str(258462);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(258532));

                    sql = Str(258550);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(258614));

                    sql = Str(258626);
                    adpCar = new OleDbDataAdapter(sql, connCar);
                    adpCar.Fill(dtFiles, Str(258692));
                }

                sql = Str(258706);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(258776));

                connCar.Close();
            }
            finally
            {
                if (connCar.State == ConnectionState.Open)
                    connCar.Close();
            }
        }

        /// <summary>
        /// Leaves dtFiles holding only the settings table. Any Append method called before the next
        /// ReadProjectDBFile would fail to find its table.
        /// </summary>
        private void LoadSettings(string FilePath)
        {
            if (dtFiles.Tables.Count > 0)
            {
                dtFiles.Tables.Clear();
            }
            OleDbConnection connCar = new OleDbConnection(Str(255808) + FilePath + Str(255902));
            OleDbDataAdapter adpCar = new OleDbDataAdapter();
            string sql = "";
            try
            {
                sql = Str(259320);
                adpCar = new OleDbDataAdapter(sql, connCar);
                adpCar.Fill(dtFiles, Str(58712));
            }
            finally
            {
                if (connCar.State == ConnectionState.Open)
                    connCar.Close();
            }
        }

        /// <summary>
        /// Writes one element per row of table Str(257194) with no grouping.
        /// </summary>
        private void AppendNodeXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(49214));
            DataTable table = dtFiles.Tables[Str(257194)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(258794));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(346), Cell(row, 346));
                item.SetAttribute(Str(1608), Cell(row, 1608));
                // The default is set first. For this DBType it is overwritten only when the cell
                // is non-empty, and for any other DBType it is set again to the same default.
                item.SetAttribute(Str(14554), Str(386));
                if (DBType == Str(256582))
                {
                    if (!string.IsNullOrEmpty(Cell(row, 14554)))
                        item.SetAttribute(Str(14554), Cell(row, 14554));
                }
                else
                {
                    item.SetAttribute(Str(14554), Str(386));
                }
                item.SetAttribute(Str(11312), Cell(row, 11312));
                if (!string.IsNullOrEmpty(Cell(row, 6286)))
                    item.SetAttribute(Str(6286), Cell(row, 6286));
                // For this DBType, attribute Str(366) appears only when the cell has text. Every
                // other DBType always writes Str(386).
                if (DBType == Str(256582))
                {
                    if (!string.IsNullOrEmpty(Cell(row, 258810)))
                        item.SetAttribute(Str(366), ReplaceZero(Cell(row, 258810), sDefaultData));
                }
                else
                {
                    item.SetAttribute(Str(366), Str(386));
                }
                item.SetAttribute(Str(14392), Cell(row, 14392));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Writes eleven attributes: the nine DetailColumns plus two more. Column 258846 is written
        /// under the name Str(2050). When copyValues is false, every attribute gets Str(386) and
        /// the row is ignored.
        /// </summary>
        private void SetDetailAttributes(XmlElement element, DataRow row, bool copyValues)
        {
            foreach (int column in DetailColumns)
                element.SetAttribute(Str(column), copyValues ? CellOr(row, column, Str(386)) : Str(386));
            element.SetAttribute(Str(2050), copyValues ? CellOr(row, 258846, Str(386)) : Str(386));
            element.SetAttribute(Str(39370), copyValues ? CellOr(row, 39370, Str(386)) : Str(386));
        }

        /// <summary>
        /// Rows are read in table order. A row whose column 17966 equals Str(386) opens a group,
        /// and the rows after it nest inside that group until the next group row. Rows before the
        /// first group attach directly to the list element.
        /// </summary>
        private void AppendGroupedListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(257270));
            XmlNode currentNode = listNode;
            DataTable table = dtFiles.Tables[Str(257270)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                if (Cell(row, 17966) == Str(386))
                {
                    XmlNode groupNode = brxFileXmlDoc.CreateElement(Str(13176));
                    XmlElement group = (XmlElement)groupNode;
                    group.SetAttribute(Str(346), ReplaceZero(Cell(row, 346), sDefaultData));
                    group.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                    group.SetAttribute(Str(366), Str(386));
                    group.SetAttribute(Str(2050), Str(386));
                    group.SetAttribute(Str(392), sDefaultData);
                    listNode.AppendChild(groupNode);
                    currentNode = groupNode;
                }
                else
                {
                    XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(1212));
                    XmlElement item = (XmlElement)itemNode;
                    item.SetAttribute(Str(346), Cell(row, 346));
                    item.SetAttribute(Str(13188), Cell(row, 13188));
                    item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                    item.SetAttribute(Str(4682), ReplaceZero(Cell(row, 4682), sDefaultData));
                    item.SetAttribute(Str(13242), CellOr(row, 258822, sDefaultData));
                    item.SetAttribute(Str(258834), CellOr(row, 258834, sDefaultData));
                    item.SetAttribute(Str(236), ReplaceZero(Cell(row, 236), sDefaultData));
                    if (!string.IsNullOrEmpty(Cell(row, 244)))
                        item.SetAttribute(Str(244), ReplaceZero(Cell(row, 244), sDefaultData));
                    SetDetailAttributes(item, row, DBType == Str(256582));
                    item.SetAttribute(Str(392), sDefaultData);
                    // The single & evaluates both sides, so column 258856 is read for every item
                    // row regardless of DBType and must exist in the table.
                    if (DBType == Str(256582) & Cell(row, 258856) == Str(2308))
                    {
                        // Child lists are filled from the rows whose key matches this row's column
                        // 258868. Both lists are appended, even when empty, before the item joins
                        // its group.
                        AppendChildDetailXml(Cell(row, 258868), itemNode, brxFileXmlDoc);
                        AppendChildFlagXml(Cell(row, 258868), itemNode, brxFileXmlDoc);
                    }
                    currentNode.AppendChild(itemNode);
                }
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Builds one root holding two sections, filled from tables Str(257348) and Str(257428). In
        /// both, a column 258856 value of Str(386) marks a group row and the other rows nest under
        /// the latest group.
        /// </summary>
        private void AppendTwoLevelListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode rootNode = brxFileXmlDoc.CreateElement(Str(258880));
            // The root is attached before it is filled. AppendChild at the end moves an existing
            // child to the last position, but nothing else is added to Parentdt in between, so the
            // position does not change.
            Parentdt.AppendChild(rootNode);
            XmlNode firstNode = brxFileXmlDoc.CreateElement(Str(257348));
            rootNode.AppendChild(firstNode);
            XmlNode secondNode = brxFileXmlDoc.CreateElement(Str(257428));
            rootNode.AppendChild(secondNode);

            // Items that come before any group row attach directly to the first section.
            XmlNode currentNode = firstNode;
            DataTable firstTable = dtFiles.Tables[Str(257348)];
            for (int i = 0; i < firstTable.Rows.Count; i++)
            {
                DataRow row = firstTable.Rows[i];
                if (Cell(row, 258856) == Str(386))
                {
                    XmlNode groupNode = brxFileXmlDoc.CreateElement(Str(11218));
                    XmlElement group = (XmlElement)groupNode;
                    group.SetAttribute(Str(346), ReplaceZero(Cell(row, 346), sDefaultData));
                    group.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                    group.SetAttribute(Str(366), CellOr(row, 258892, Str(386)));
                    firstNode.AppendChild(groupNode);
                    currentNode = groupNode;
                }
                else
                {
                    XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(29004));
                    XmlElement item = (XmlElement)itemNode;
                    item.SetAttribute(Str(346), ReplaceZero(Cell(row, 346), sDefaultData));
                    item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                    item.SetAttribute(Str(11312), ReplaceZero(Cell(row, 11312), sDefaultData));
                    // The numeric text from NumberText goes through
                    // PDFCommon.GetZaoJiaFormatString before it is written.
                    item.SetAttribute(Str(6286), PDFCommon.GetZaoJiaFormatString(NumberText(row, 6286)));
                    if (DBType == Str(256582))
                    {
                        item.SetAttribute(Str(258904), Cell(row, 14554));
                        item.SetAttribute(Str(366), Cell(row, 258892));
                    }
                    else
                    {
                        item.SetAttribute(Str(258904), Str(386));
                        item.SetAttribute(Str(366), Str(386));
                    }
                    item.SetAttribute(Str(17966), Cell(row, 258912));
                    currentNode.AppendChild(itemNode);
                }
            }

            // Reset so items at the start of the second table do not attach to the last group of
            // the first section.
            currentNode = secondNode;
            DataTable secondTable = dtFiles.Tables[Str(257428)];
            for (int j = 0; j < secondTable.Rows.Count; j++)
            {
                DataRow row = secondTable.Rows[j];
                if (Cell(row, 258856) == Str(386))
                {
                    XmlNode groupNode = brxFileXmlDoc.CreateElement(Str(12094));
                    XmlElement group = (XmlElement)groupNode;
                    group.SetAttribute(Str(346), CellOr(row, 346, sDefaultData));
                    group.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                    group.SetAttribute(Str(366), CellOr(row, 258924, Str(386)));
                    group.SetAttribute(Str(2050), CellOr(row, 258936, Str(386)));
                    secondNode.AppendChild(groupNode);
                    currentNode = groupNode;
                }
                else
                {
                    XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(29136));
                    XmlElement item = (XmlElement)itemNode;
                    item.SetAttribute(Str(346), ReplaceZero(Cell(row, 346), sDefaultData));
                    item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                    item.SetAttribute(Str(4682), CellOr(row, 4682, sDefaultData));
                    item.SetAttribute(Str(13242), CellOr(row, 258822, sDefaultData));
                    item.SetAttribute(Str(258834), CellOr(row, 258834, sDefaultData));
                    item.SetAttribute(Str(236), ReplaceZero(Cell(row, 236), sDefaultData));
                    item.SetAttribute(Str(244), ReplaceZero(Cell(row, 244), sDefaultData));
                    SetDetailAttributes(item, row, DBType == Str(256582));
                    currentNode.AppendChild(itemNode);
                    // This is reached only for non-group rows. Sub lists are added only when the
                    // level equals Str(2308) for this DBType, and they are keyed by column 258946.
                    if (DBType == Str(256582) & Cell(row, 258856) == Str(2308))
                    {
                        AppendSubDetailXml(Cell(row, 258946), itemNode, brxFileXmlDoc);
                        AppendSubFlagXml(Cell(row, 258946), itemNode, brxFileXmlDoc);
                    }
                }
            }
            Parentdt.AppendChild(rootNode);
        }

        /// <summary>
        /// Writes a flat list with one element per row. Empty cells fall back either to
        /// sDefaultData or to Str(386), depending on the attribute.
        /// </summary>
        private void AppendSimpleListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(49202));
            DataTable table = dtFiles.Tables[Str(49202)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(258962));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(346), ReplaceZero(Cell(row, 346), sDefaultData));
                item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                item.SetAttribute(Str(236), CellOr(row, 236, sDefaultData));
                item.SetAttribute(Str(366), CellOr(row, 366, Str(386)));
                item.SetAttribute(Str(17966), Cell(row, 17966));
                item.SetAttribute(Str(392), CellOr(row, 392, sDefaultData));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        private void AppendPriceListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(257596));
            DataTable table = dtFiles.Tables[Str(257596)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(258978));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(346), ReplaceZero(Cell(row, 346), sDefaultData));
                item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                // Unlike the other lists, an empty Str(236) cell falls back to Str(1266) here.
                item.SetAttribute(Str(236), CellOr(row, 236, Str(1266)));
                item.SetAttribute(Str(20248), CellOr(row, 20248, Str(386)));
                item.SetAttribute(Str(392), CellOr(row, 392, sDefaultData));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// The element name Str(258994) differs from the source table name Str(257736). Column
        /// 259022 is written under the attribute name Str(7954).
        /// </summary>
        private void AppendAmountListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(258994));
            DataTable table = dtFiles.Tables[Str(257736)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259006));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(346), ReplaceZero(Cell(row, 346), sDefaultData));
                item.SetAttribute(Str(24726), Cell(row, 24726));
                item.SetAttribute(Str(7954), ReplaceZero(Cell(row, 259022), sDefaultData));
                item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                item.SetAttribute(Str(5820), ReplaceZero(Cell(row, 5820), sDefaultData));
                item.SetAttribute(Str(236), ReplaceZero(Cell(row, 236), sDefaultData));
                // Numeric cells use NumberText, so an empty cell becomes Str(386) before
                // formatting.
                item.SetAttribute(Str(244), PDFCommon.GetZaoJiaFormatString(NumberText(row, 244)));
                item.SetAttribute(Str(252), PDFCommon.GetZaoJiaFormatString(NumberText(row, 252)));
                item.SetAttribute(Str(260), CellOr(row, 260, Str(386)));
                item.SetAttribute(Str(392), ReplaceZero(Cell(row, 392), sDefaultData));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Reads table Str(257842), whose query depends on DBType. Column 258822 is written under
        /// the attribute name Str(13242).
        /// </summary>
        private void AppendDetailListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(259036));
            DataTable table = dtFiles.Tables[Str(257842)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259052));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(346), Cell(row, 346));
                item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                item.SetAttribute(Str(13242), ReplaceZero(Cell(row, 258822), sDefaultData));
                item.SetAttribute(Str(366), CellOr(row, 366, Str(386)));
                item.SetAttribute(Str(392), ReplaceZero(Cell(row, 392), sDefaultData));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Uses column 258856 to sort rows into three tiers. First-tier rows start a new item.
        /// Second-tier rows add a child to the latest item. Third-tier rows set Str(366) on the
        /// latest item, so a later such row overwrites an earlier one. Rows of any other level are
        /// skipped.
        /// </summary>
        private void AppendLevelListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(259072));
            // Placeholder that receives second- and third-tier rows appearing before any
            // first-tier row. It is never appended, so those rows do not reach the output.
            XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259082));
            DataTable table = dtFiles.Tables[Str(258014)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                string level = Cell(row, 258856);
                if (level == Str(14288) || level == Str(14774) || level == Str(14780))
                {
                    itemNode = brxFileXmlDoc.CreateElement(Str(259082));
                    XmlElement item = (XmlElement)itemNode;
                    item.SetAttribute(Str(346), Cell(row, 346));
                    item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                    item.SetAttribute(Str(366), Str(386));
                    // The level text must parse as an integer, or Convert.ToInt32 throws
                    // FormatException. A level parsed as n is written as depth n − 3.
                    int depth = Convert.ToInt32(level) - 3;
                    item.SetAttribute(Str(15626), depth.ToString());
                    listNode.AppendChild(itemNode);
                }
                else if (level == Str(2308) || level == Str(2314) || level == Str(2320))
                {
                    XmlNode childNode = brxFileXmlDoc.CreateElement(Str(259096));
                    XmlElement child = (XmlElement)childNode;
                    child.SetAttribute(Str(346), Cell(row, 346));
                    child.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                    child.SetAttribute(Str(236), ReplaceZero(Cell(row, 236), sDefaultData));
                    child.SetAttribute(Str(15634), PDFCommon.GetZaoJiaFormatString(NumberText(row, 259110)));
                    child.SetAttribute(Str(4694), CellOr(row, 259118, Str(386)));
                    child.SetAttribute(Str(4706), CellOr(row, 52884, Str(386)));
                    itemNode.AppendChild(childNode);
                }
                else if (level == Str(14234) || level == Str(14240) || level == Str(14318))
                {
                    XmlElement item = (XmlElement)itemNode;
                    item.SetAttribute(Str(366), CellOr(row, 52884, Str(386)));
                }
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Returns evdebex for null or empty input. Otherwise it removes four fixed substrings and
        /// returns evdebex if nothing is left, so a value made only of those substrings counts as
        /// empty.
        /// </summary>
        private string ReplaceZero(string temp, string evdebex)
        {
            if (string.IsNullOrEmpty(temp))
                return evdebex;
            // Each Replace runs on the result of the previous one, so removing one substring can
            // join neighbouring text into a later substring that is then removed as well.
            temp = temp.Replace(Str(259126), "").Replace(Str(259132), "").Replace(Str(4676), "").Replace(Str(1658), "");
            if (string.IsNullOrEmpty(temp))
                return evdebex;
            return temp;
        }

        /// <summary>
        /// Flat list from table Str(258118). Its contents come from one of two queries chosen by
        /// DBType in ReadProjectDBFile.
        /// </summary>
        private void AppendRateListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(259140));
            DataTable table = dtFiles.Tables[Str(258118)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259156));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(346), Cell(row, 346));
                item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                item.SetAttribute(Str(19634), CellOr(row, 19634, Str(386)));
                item.SetAttribute(Str(19646), ReplaceZero(Cell(row, 19646), sDefaultData));
                // An empty cell gives Str(386) through NumberText, and the result is then passed
                // through PDFCommon.GetZaoJiaFormatString.
                item.SetAttribute(Str(6286), PDFCommon.GetZaoJiaFormatString(NumberText(row, 6286)));
                item.SetAttribute(Str(366), CellOr(row, 366, Str(386)));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Table Str(258776) is loaded for every DBType, so this list is always written.
        /// </summary>
        private void AppendCostListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(258776));
            DataTable table = dtFiles.Tables[Str(258776)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259176));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(346), ReplaceZero(Cell(row, 346), sDefaultData));
                // Only for DBType Str(256368) does column 24726 go through ReplaceZero. Other
                // types copy the cell text unchanged.
                if (DBType == Str(256368))
                    item.SetAttribute(Str(24726), ReplaceZero(Cell(row, 24726), sDefaultData));
                else
                    item.SetAttribute(Str(24726), Cell(row, 24726));
                item.SetAttribute(Str(7954), ReplaceZero(Cell(row, 259022), sDefaultData));
                item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                item.SetAttribute(Str(5820), ReplaceZero(Cell(row, 5820), sDefaultData));
                item.SetAttribute(Str(236), ReplaceZero(Cell(row, 236), sDefaultData));
                item.SetAttribute(Str(244), CellOr(row, 244, Str(386)));
                item.SetAttribute(Str(252), CellOr(row, 252, Str(386)));
                item.SetAttribute(Str(260), CellOr(row, 260, Str(386)));
                item.SetAttribute(Str(392), ReplaceZero(Cell(row, 392), sDefaultData));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Columns 259214, 259222 and 259230 are written under the shorter names Str(346),
        /// Str(1608) and Str(14392).
        /// </summary>
        private void AppendExtraInfoXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(49190));
            DataTable table = dtFiles.Tables[Str(258614)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259198));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(346), Cell(row, 259214));
                item.SetAttribute(Str(1608), Cell(row, 259222));
                // Str(366) is omitted, not defaulted, when the cell is empty.
                if (!string.IsNullOrEmpty(Cell(row, 258810)))
                    item.SetAttribute(Str(366), Cell(row, 258810));
                item.SetAttribute(Str(2050), CellOr(row, 258936, Str(386)));
                item.SetAttribute(Str(14392), Cell(row, 259230));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Each row needs non-null boolean values in columns 24624, 259278, 259294 and 259308,
        /// because FlagText casts them directly.
        /// </summary>
        private void AppendFlagListXml(string DBType, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(259244));
            DataTable table = dtFiles.Tables[Str(258692)];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(256350));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(24726), ReplaceZero(Cell(row, 24726), sDefaultData));
                item.SetAttribute(Str(21448), ReplaceZero(Cell(row, 259022), sDefaultData));
                item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 259222), sDefaultData));
                item.SetAttribute(Str(5820), ReplaceZero(Cell(row, 31026), sDefaultData));
                item.SetAttribute(Str(236), ReplaceZero(Cell(row, 25662), sDefaultData));
                item.SetAttribute(Str(252), CellOr(row, 259118, Str(386)));
                item.SetAttribute(Str(244), CellOr(row, 259110, Str(386)));
                item.SetAttribute(Str(260), CellOr(row, 52884, Str(386)));
                item.SetAttribute(Str(259258), ReplaceZero(Cell(row, 259258), sDefaultData));
                item.SetAttribute(Str(259266), ReplaceZero(Cell(row, 259266), sDefaultData));
                item.SetAttribute(Str(21434), ReplaceZero(Cell(row, 21434), sDefaultData));
                item.SetAttribute(Str(24624), FlagText(row, 24624));
                item.SetAttribute(Str(34876), FlagText(row, 259278));
                item.SetAttribute(Str(34862), FlagText(row, 259294));
                item.SetAttribute(Str(38976), FlagText(row, 259308));
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Selects rows of table Str(27928) whose filter expression wraps parentKey between
        /// Str(259386) and Str(24740). No match still appends an empty list element to the item.
        /// </summary>
        private void AppendChildDetailXml(string parentKey, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(27928));
            DataRow[] rows = dtFiles.Tables[Str(27928)].Select(Str(259386) + parentKey + Str(24740));
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259364));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(26566), ReplaceZero(Cell(row, 259402), sDefaultData));
                item.SetAttribute(Str(1608), ReplaceZero(Cell(row, 1608), sDefaultData));
                item.SetAttribute(Str(236), ReplaceZero(Cell(row, 236), sDefaultData));
                item.SetAttribute(Str(244), TrimmedNumber(row, 244));
                item.SetAttribute(Str(252), TrimmedNumber(row, 252));
                // Columns 260 and 3918 are printed with plain double ToString, not trimmed, so
                // their text can differ from the trimmed attributes.
                item.SetAttribute(Str(260), ToNumber(row, 260).ToString());
                item.SetAttribute(Str(23938), TrimmedNumber(row, 23938));
                item.SetAttribute(Str(39390), TrimmedNumber(row, 39390));
                item.SetAttribute(Str(54124), TrimmedNumber(row, 54124));
                item.SetAttribute(Str(23948), TrimmedNumber(row, 23948));
                item.SetAttribute(Str(23958), CellOr(row, 23958, Str(386)));
                item.SetAttribute(Str(30236), CellOr(row, 30236, Str(386)));
                item.SetAttribute(Str(3918), ToNumber(row, 3918).ToString());
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Same selection rule as AppendChildDetailXml, applied to table Str(27588). The three text
        /// flags are lowered with the current culture's ToLower, and an empty cell becomes the
        /// lowered form of Str(386).
        /// </summary>
        private void AppendChildFlagXml(string parentKey, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(27588));
            DataRow[] rows = dtFiles.Tables[Str(27588)].Select(Str(259386) + parentKey + Str(24740));
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259440));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(24726), Cell(row, 24726));
                item.SetAttribute(Str(26200), TrimmedNumber(row, 259464));
                item.SetAttribute(Str(28238), TrimmedNumber(row, 259472));
                item.SetAttribute(Str(34862), CellOr(row, 34862, Str(386)).ToLower());
                item.SetAttribute(Str(38976), CellOr(row, 38976, Str(386)).ToLower());
                item.SetAttribute(Str(34876), CellOr(row, 34876, Str(386)).ToLower());
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Builds its filter from Str(259524) followed by parentKey with no suffix, and reads table
        /// Str(259506) while naming the list element Str(258532).
        /// </summary>
        private void AppendSubDetailXml(string parentKey, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(258532));
            DataRow[] rows = dtFiles.Tables[Str(259506)].Select(Str(259524) + parentKey);
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259484));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(26566), Cell(row, 259402));
                item.SetAttribute(Str(1608), Cell(row, 1608));
                item.SetAttribute(Str(236), Cell(row, 236));
                item.SetAttribute(Str(244), TrimmedNumber(row, 244));
                // Here column 252 is printed untrimmed while column 260 is trimmed, the reverse of
                // AppendChildDetailXml.
                item.SetAttribute(Str(252), ToNumber(row, 252).ToString());
                item.SetAttribute(Str(260), TrimmedNumber(row, 260));
                item.SetAttribute(Str(23938), TrimmedNumber(row, 23938));
                item.SetAttribute(Str(39390), CellOr(row, 39390, Str(386)));
                item.SetAttribute(Str(54124), TrimmedNumber(row, 54124));
                item.SetAttribute(Str(23948), TrimmedNumber(row, 23948));
                item.SetAttribute(Str(23958), CellOr(row, 23958, Str(386)));
                item.SetAttribute(Str(30236), CellOr(row, 30236, Str(386)));
                item.SetAttribute(Str(3918), ToNumber(row, 3918).ToString());
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }

        /// <summary>
        /// Filters table Str(258442) by Str(259566) followed by parentKey. Unlike
        /// AppendChildFlagXml, columns 259464 and 259472 are copied as raw text with a Str(386)
        /// fallback instead of being parsed as numbers.
        /// </summary>
        private void AppendSubFlagXml(string parentKey, XmlNode Parentdt, XmlDocument brxFileXmlDoc)
        {
            XmlNode listNode = brxFileXmlDoc.CreateElement(Str(258442));
            DataRow[] rows = dtFiles.Tables[Str(258442)].Select(Str(259566) + parentKey);
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                XmlNode itemNode = brxFileXmlDoc.CreateElement(Str(259542));
                XmlElement item = (XmlElement)itemNode;
                item.SetAttribute(Str(24726), Cell(row, 24726));
                item.SetAttribute(Str(26200), CellOr(row, 259464, Str(386)));
                item.SetAttribute(Str(28238), CellOr(row, 259472, Str(386)));
                item.SetAttribute(Str(34862), CellOr(row, 34862, Str(386)).ToLower());
                item.SetAttribute(Str(38976), CellOr(row, 38976, Str(386)).ToLower());
                item.SetAttribute(Str(34876), CellOr(row, 34876, Str(386)).ToLower());
                listNode.AppendChild(itemNode);
            }
            Parentdt.AppendChild(listNode);
        }
    }
}
