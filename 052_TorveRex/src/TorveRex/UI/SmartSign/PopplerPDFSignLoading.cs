/*
 * Shows progress while signature files are produced. On load it shows the home form's mask layer,
 * centres the middle and bottom controls and lays three step markers with captions along the
 * progress bar. It then raises AfterPDFSignLoadingHandler so the caller can start the work.
 * Callers move the display forward with SetProcessState, passing one of the registered step names.
 * CurrentStepNum and the three count strings decide when the completed view and the summary text
 * appear. Closing the form hides the mask layer again.
 */
using System;
using System.Collections.Generic;
using LorroLin.Progress;
using System.Windows.Forms;
using System.Drawing;

namespace TorveRex.UI.SmartSign
{
    public partial class PopplerPDFSignLoading : BaseForm
    {
        /// <summary>
        /// Only the value 2 is acted on here: it switches setMessageShown to the completed view and
        /// makes SetProcessState write the summary line.
        /// </summary>
        public int CurrentStepNum = 0;

        private string message = "";
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        //签章次数统计
        public string CompanySignsCount = "0";//公司章签名次数
        /// <summary>
        /// These counts, like the company count, are kept as strings and inserted into the summary
        /// by string.Format without being parsed.
        /// </summary>
        public string FaRenSignsCount = "0";//法人章签名次数
        public string FRSignSignsCount = "0";//法人手绘签名次数

        /// <summary>
        /// 步骤字典
        /// </summary>
        private Dictionary<string, int> StepDictionary = new Dictionary<string, int>();

        /// <summary>
        /// Raised at the end of Load, after StepDictionary is filled, so handlers can already call
        /// SetProcessState with any of the three step names.
        /// </summary>
        public event EventHandler AfterPDFSignLoadingHandler;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PopplerPDFSignLoading()
        {
            InitializeComponent();
            this.Size = new Size(690, 450);
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void popplerPDFSignLoading_Load(object sender, EventArgs e)
        {
            // frmHomeBase comes from the base form and may be null, in which case no mask is
            // shown.
            if (frmHomeBase != null)
            {
                frmHomeBase.ShowMaskLayer();
            }

            InitControlPosition();//重设控件位置
            // With CurrentStepNum still at its default 0, this shows the waiting image and only
            // the in-progress label.
            setMessageShown();
            //初始化进度条
            List<string> stepsName = new List<string>();
            stepsName.Add("加载控件");
            stepsName.Add("签名盖章");
            stepsName.Add("生成签名文件");
            int index = 0;
            foreach (string item in stepsName)
            {
                // The product is computed before the division, so with a width of 426 the markers
                // sit at 0, 213 and 426, and the last one exactly equals Width.
                int x = index * this.progressBar.Width / 2;
                InitStepItem(item, x, index);//创建节点
                // Dictionary.Add throws on a duplicate key, so step names must be unique and this
                // loop may run only once per instance.
                StepDictionary.Add(item, index);
                index++;
            }
            if (AfterPDFSignLoadingHandler != null)
            {
                AfterPDFSignLoadingHandler(sender, e);
            }
        }

        /// <summary>
        /// 创建进度节点项
        /// </summary>
        /// <param name="name"></param>
        /// <param name="middleX"></param>
        private void InitStepItem(string name, int middleX, int step)
        {
            int x = 0;
            ProcessStepItem processItem = new ProcessStepItem();
            // End markers are pulled inside the bar, 10 px in at the start and 30 px in at the
            // end; the others are centred on middleX. With the bar at X 132, the first marker
            // lands at 142 and the last at 528.
            if (middleX == 0)
            {
                x = middleX + 10;
            }
            else if (middleX == progressBar.Width)
            {
                x = middleX - 30;
            }
            else
            {
                x = middleX - processItem.Width / 2;
            }
            x = x + progressBar.Location.X;
            processItem.Location = new Point(x, progressBar.Location.Y + 1);
            processItem.Name = name;
            // The step index stored in Tag is what SetProcessState compares against
            // StepDictionary.
            processItem.Tag = step;
            pnlTop.Controls.Add(processItem);
            processItem.BringToFront();
            //创建文本
            int labelX = 0;
            DSkin.Controls.DSkinLabel l = new DSkin.Controls.DSkinLabel();
            l.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            l.Size = new System.Drawing.Size(54, 18);
            l.AutoEllipsis = true;
            // Captions use their own offsets: -15 at the start, Width-30 at the end, otherwise
            // middleX-27+15; for a middle point of 213 that gives 201, plus 132 gives 333.
            if (middleX == 0)
            {
                labelX = middleX - 15;
            }
            else if (middleX == progressBar.Width)
            {
                labelX = middleX - 30;
            }
            else
            {
                labelX = middleX - l.Width / 2 + 15;
            }
            labelX = labelX + progressBar.Location.X;
            l.Location = new Point(labelX, processItem.Location.Y + processItem.Height + 5);
            l.Text = name;
            // Added to pnlTop so SetProcessState finds it among that panel's labels.
            pnlTop.Controls.Add(l);
        }

        /// <summary>
        /// 显示控件的状态
        /// </summary>
        /// <param name="stepName"></param>
        public virtual void SetProcessState(string stepName)
        {
            //进度项设置
            foreach (Object item in pnlTop.Controls)
            {
                // Markers whose index is at or before the given step become Completed and later
                // ones NotStart; for example "签名盖章" (index 1) completes markers 0 and 1 and leaves
                // 2 not started.
                if (item is ProcessStepItem)
                {
                    ProcessStepItem pitem = item as ProcessStepItem;
                    // The indexer throws KeyNotFoundException for a name not registered in Load.
                    if (Convert.ToInt32(pitem.Tag) <= StepDictionary[stepName])
                    {
                        pitem.State = ProcessState.Completed;
                        progressBar.Value = 100;
                    }
                    else if (Convert.ToInt32(pitem.Tag) > StepDictionary[stepName])
                    {
                        pitem.State = ProcessState.NotStart;
                        progressBar.Value = 0;
                    }
                    else
                    {
                        pitem.State = ProcessState.Running;
                        progressBar.Value = 50;
                    }
                }
                else if (item is DSkin.Controls.DSkinLabel)
                {
                    // Every label in pnlTop is reset to regular black, and then only the one whose
                    // text equals stepName is made bold and blue.
                    DSkin.Controls.DSkinLabel l = item as DSkin.Controls.DSkinLabel;
                    l.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                    l.ForeColor = Color.Black;
                    if (l.Text.Equals(stepName))
                    {
                        l.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                        l.ForeColor = Color.FromArgb(46, 108, 249);
                    }
                }
            }
            if (CurrentStepNum == 2)
            {
                YQZComplete2.Text = string.Format("已生成{0}个公司签名盖章文件,{1}个法人签名盖章文件,{2}个法人手绘签名盖章文件", CompanySignsCount, FaRenSignsCount, FRSignSignsCount);
                // Re-centred under YQZComplete1 using the label's current width once the text has
                // been filled in.
                YQZComplete2.Location = new Point((this.pnlMiddle.Width - YQZComplete2.Width) / 2, YQZComplete1.Location.Y + YQZComplete1.Height + 5);
            }
        }

        /// <summary>
        /// 设置提示的展示
        /// </summary>
        public virtual void setMessageShown()
        {
            if (CurrentStepNum == 2)//操作成功，签名操作完成
            {
                this.picYQZ.BackgroundImage = global::TorveRex.UI.Properties.Resources.Kszj_Success;
                YQZing.Visible = false;
                // The chained assignment makes all four completion controls visible at once.
                YQZComplete1.Visible = YQZComplete2.Visible = btnDone.Visible = lblSuccessTip.Visible = true;

            }
            else
            {
                this.picYQZ.BackgroundImage = global::TorveRex.UI.Properties.Resources.Kszj_Wait;
                YQZing.Visible = true;
                YQZComplete1.Visible = YQZComplete2.Visible = btnDone.Visible = lblSuccessTip.Visible = false;
            }
        }

        private void InitControlPosition()
        {
            // Centring uses integer division; for example (690 - 239) / 2 gives an X of 225.
            picYQZ.Location = new Point((pnlMiddle.Width - picYQZ.Width) / 2, 0);
            // YQZing and YQZComplete1 share the same row; setMessageShown keeps only one of them
            // visible.
            YQZing.Location = new Point((pnlMiddle.Width - YQZing.Width) / 2, picYQZ.Location.Y + picYQZ.Height + 5);
            YQZComplete1.Location = new Point((pnlMiddle.Width - YQZComplete1.Width) / 2, picYQZ.Location.Y + picYQZ.Height + 5);
            YQZComplete2.Location = new Point((pnlMiddle.Width - YQZComplete2.Width) / 2, YQZComplete1.Location.Y + YQZComplete1.Height + 5);
            btnDone.Location = new Point((pnlBottom.Width - btnDone.Width) / 2, 25);
            lblSuccessTip.Location = new Point((pnlBottom.Width - lblSuccessTip.Width) / 2, 65);
        }

        private void popplerPDFSign_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception while hiding the mask is swallowed, so it cannot interrupt the close.
            try
            {
                if (frmHomeBase != null)
                {
                    frmHomeBase.HideMaskLayer();
                }
            }
            catch
            { }
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which hides the mask layer.
            this.Close();
        }
    }
}
