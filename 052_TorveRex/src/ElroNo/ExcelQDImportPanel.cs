// The Excel bill import panel of the bill form (frmXMLQD). The area forms of 020, 030
// and 031 create it, show it on the bill page, and take the bill XML from it when it is in use. Written
// from those callers: the bidder picks the bill workbook (kept in the project as "Excel清单工程", type
// 108, its working copy in the unit folder "…\投标单位" recorded as ProjectInfo.TBUnitPath); ConvertToXML
// reads it through NPOI and writes the bill XML (root JingJiBiao with the project's Xmbh/Xmmc, one
// QdBiao per sheet, one QdHang per row, one Lie per column named by the sheet's first row).
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using NPOI.SS.UserModel;
using TorveRex.Bizlogic.@global;

namespace ElroNo
{
    public class ExcelQDImportPanel : UserControl
    {
        /// <summary>Name and type under which the workbook is kept in the project.</summary>
        public const string ExcelFileName = "Excel清单工程";
        public const string ExcelFileType = "108";

        private readonly string areaName;
        private readonly Label lblInfo;
        private readonly DataGridView dgvExcel;
        private string excelPath = "";

        /// <summary>Raised to take a bill file instead of the workbook; the form then imports one.</summary>
        public event EventHandler useQDFileclick;
        /// <summary>Raised when the workbook is removed, so the form clears its bill.</summary>
        public event EventHandler RemoveAllQD;

        public ExcelQDImportPanel(string areaName)
        {
            this.areaName = areaName;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            Button btnSelect = new Button { Text = "选择Excel清单", AutoSize = true };
            Button btnUseQDFile = new Button { Text = "导入清单文件", AutoSize = true };
            Button btnRemove = new Button { Text = "删除Excel清单", AutoSize = true };
            lblInfo = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            bar.Controls.AddRange(new Control[] { btnSelect, btnUseQDFile, btnRemove, lblInfo });
            dgvExcel = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            Controls.Add(dgvExcel);
            Controls.Add(bar);
            btnSelect.Click += (s, e) => SelectExcel();
            btnUseQDFile.Click += (s, e) => useQDFileclick?.Invoke(this, e);
            btnRemove.Click += (s, e) => RemoveExcel();
        }

        public TBContext TBContext { get; set; }
        /// <summary>Region index of the bill (e.g. 210 for 新疆水利).</summary>
        public string DQInfo { get; set; }
        public string FileCatalog { get; set; }
        public string OpenNodeName { get; set; }
        /// <summary>Whether the bill is taken from the workbook (set while the panel holds one).</summary>
        public bool IsUsed { get; set; }

        /// <summary>The unit folder the workbook's working copy lives in.</summary>
        private string UnitFolder
        {
            get { return Path.Combine(TBContext.GetTemplatePath(), "Excel清单", "投标单位"); }
        }

        /// <summary>Loads the workbook kept in the project into the unit folder and shows it.</summary>
        public void Init()
        {
            string fileName;
            byte[] bts = TBContext.ProjectFileInfo.GetFileByFileType(ExcelFileType, out fileName);
            if (bts == null || bts.Length == 0)
            {
                return;
            }
            Directory.CreateDirectory(UnitFolder);
            excelPath = Path.Combine(UnitFolder, string.IsNullOrEmpty(Path.GetExtension(fileName)) ? fileName + ".xls" : Path.GetFileName(fileName));
            File.WriteAllBytes(excelPath, bts);
            IsUsed = true;
            ShowExcel();
        }

        /// <summary>Drops the chosen workbook: the unit folder no longer matches, a new one is to be picked.</summary>
        public void InitSelectProject()
        {
            excelPath = "";
            IsUsed = false;
            TBContext.ProjectFileInfo.DeleteFilesByFileType("FileType=" + ExcelFileType);
            ShowExcel();
        }

        /// <summary>Keeps the workbook in the project and records its unit folder.</summary>
        public void SaveProjectPath()
        {
            if (!File.Exists(excelPath))
            {
                return;
            }
            ProjectFileInfo pfi = TBContext.ProjectFileInfo;
            pfi.DeleteFilesByFileType("FileType=" + ExcelFileType);
            pfi.InsertFiles(Path.GetFileName(excelPath), ExcelFileName, File.ReadAllBytes(excelPath), ExcelFileType, "0", FileCatalog);
            pfi.ExecuteNonQuery("create table if not exists ProjectInfo (TBUnitPath varchar(500))");
            if (pfi.ExecuteToInt("select count(*) from ProjectInfo") == 0)
            {
                pfi.ExecuteNonQuery("insert into ProjectInfo (TBUnitPath) values (@p)", new { p = UnitFolder });
            }
            else
            {
                pfi.ExecuteNonQuery("update ProjectInfo set TBUnitPath=@p", new { p = UnitFolder });
            }
        }

        /// <summary>Writes the workbook as the bill XML; "" when no workbook is chosen.</summary>
        public string ConvertToXML()
        {
            if (!File.Exists(excelPath))
            {
                MsgBox.ShowWarning("请先选择Excel清单!");
                return "";
            }
            SaveProjectPath();
            string xmlPath = Path.Combine(TBContext.GetTemplatePath(), "Excel清单.xml");
            WriteBillXml(excelPath, xmlPath, TBContext.ProjectFileInfo.CurrentProject, DQInfo, areaName);
            return xmlPath;
        }

        /// <summary>The bill XML of a workbook: every sheet's rows under the project's number and name.</summary>
        public static void WriteBillXml(string workbookPath, string xmlPath, TorveRex.Bizlogic.Entities.ProjectInfor project, string dq, string dqName)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("JingJiBiao");
            doc.AppendChild(root);
            root.SetAttribute("Xmbh", string.IsNullOrEmpty(project?.XiangMuBM) ? project?.GCBH ?? "" : project.XiangMuBM);
            root.SetAttribute("Xmmc", string.IsNullOrEmpty(project?.XiangMuMC) ? project?.GCMC ?? "" : project.XiangMuMC);
            root.SetAttribute("Dq", dq ?? "");
            root.SetAttribute("Dqmc", dqName ?? "");
            using (FileStream fs = File.OpenRead(workbookPath))
            {
                IWorkbook wb = WorkbookFactory.Create(fs);
                DataFormatter fmt = new DataFormatter();
                for (int s = 0; s < wb.NumberOfSheets; s++)
                {
                    ISheet sheet = wb.GetSheetAt(s);
                    XmlElement biao = doc.CreateElement("QdBiao");
                    biao.SetAttribute("Mc", sheet.SheetName);
                    root.AppendChild(biao);
                    IRow head = sheet.GetRow(sheet.FirstRowNum);
                    if (head == null)
                    {
                        continue;
                    }
                    for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        if (row == null)
                        {
                            continue;
                        }
                        XmlElement hang = doc.CreateElement("QdHang");
                        bool any = false;
                        for (int c = head.FirstCellNum; c >= 0 && c < head.LastCellNum; c++)
                        {
                            ICell cell = row.GetCell(c);
                            string val = cell == null ? "" : (cell.CellType == CellType.Formula ? FormulaText(cell) : fmt.FormatCellValue(cell));
                            XmlElement lie = doc.CreateElement("Lie");
                            lie.SetAttribute("Mc", fmt.FormatCellValue(head.GetCell(c)));
                            lie.InnerText = val;
                            hang.AppendChild(lie);
                            any |= val.Trim().Length > 0;
                        }
                        if (any)
                        {
                            hang.SetAttribute("Xh", (biao.ChildNodes.Count + 1).ToString());
                            biao.AppendChild(hang);
                        }
                    }
                }
            }
            doc.Save(xmlPath);
        }

        /// <summary>A formula cell's cached result as text.</summary>
        private static string FormulaText(ICell cell)
        {
            switch (cell.CachedFormulaResultType)
            {
                case CellType.Numeric: return cell.NumericCellValue.ToString();
                case CellType.Boolean: return cell.BooleanCellValue.ToString();
                case CellType.String: return cell.StringCellValue;
                default: return "";
            }
        }

        private void SelectExcel()
        {
            OpenFileDialog dlg = new OpenFileDialog { Title = "选择Excel清单", Filter = "Excel文件|*.xls;*.xlsx" };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Directory.CreateDirectory(UnitFolder);
            foreach (string old in Directory.GetFiles(UnitFolder))
            {
                File.Delete(old);
            }
            excelPath = Path.Combine(UnitFolder, Path.GetFileName(dlg.FileName));
            File.Copy(dlg.FileName, excelPath, true);
            IsUsed = true;
            SaveProjectPath();
            ShowExcel();
        }

        private void RemoveExcel()
        {
            InitSelectProject();
            RemoveAllQD?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the workbook's first sheet.</summary>
        private void ShowExcel()
        {
            dgvExcel.DataSource = null;
            lblInfo.Text = File.Exists(excelPath) ? Path.GetFileName(excelPath) : "未选择Excel清单";
            if (!File.Exists(excelPath))
            {
                return;
            }
            DataTable dt = new DataTable();
            using (FileStream fs = File.OpenRead(excelPath))
            {
                ISheet sheet = WorkbookFactory.Create(fs).GetSheetAt(0);
                DataFormatter fmt = new DataFormatter();
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null)
                    {
                        continue;
                    }
                    while (dt.Columns.Count < row.LastCellNum)
                    {
                        dt.Columns.Add();
                    }
                    DataRow dr = dt.NewRow();
                    for (int c = Math.Max((int)row.FirstCellNum, 0); c < row.LastCellNum; c++)
                    {
                        dr[c] = fmt.FormatCellValue(row.GetCell(c));
                    }
                    dt.Rows.Add(dr);
                }
            }
            dgvExcel.DataSource = dt;
        }
    }
}
