/*
 * Fills a form's labels with bill lock numbers and machine MAC addresses, and copies them to the
 * clipboard. The constructor takes the two row headers and five value labels per row, and the
 * methods then read and write those labels directly. BindDZBSTZInfo reads the global
 * GlobalQingBiao.gDate.gTbtz_Qdxx message list, so that data must be loaded before it is called.
 * CopyDZBSTZInfo reads whatever text the labels show at that moment, so calling it after binding
 * copies the bound values.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoModel;
using System.Linq;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTB.Core;

namespace Alvorio.QB.QingBiaoFormHelper
{
    public class QingBiaoCheckFormHelper
    {
        public DSkin.Controls.DSkinLabel _QBJMSNOLbl;
        public DSkin.Controls.DSkinLabel _QBJMSNOLblText1;
        public DSkin.Controls.DSkinLabel _QBJMSNOLblText2;
        public DSkin.Controls.DSkinLabel _QBJMSNOLblText3;
        public DSkin.Controls.DSkinLabel _QBJMSNOLblText4;
        public DSkin.Controls.DSkinLabel _QBJMSNOLblText5;
        public DSkin.Controls.DSkinLabel _QBMACLbl;
        public DSkin.Controls.DSkinLabel _QBMACLblText1;
        public DSkin.Controls.DSkinLabel _QBMACLblText2;
        public DSkin.Controls.DSkinLabel _QBMACLblText3;
        public DSkin.Controls.DSkinLabel _QBMACLblText4;
        public DSkin.Controls.DSkinLabel _QBMACLblText5;

        /// <summary>
        /// Slot N of the lock row lines up with slot N of the MAC row, and the bind method always
        /// writes both labels of a slot together.
        /// </summary>
        public QingBiaoCheckFormHelper(
            DSkin.Controls.DSkinLabel QBJMSNOLbl,
            DSkin.Controls.DSkinLabel QBJMSNOLblText1,
            DSkin.Controls.DSkinLabel QBJMSNOLblText2,
            DSkin.Controls.DSkinLabel QBJMSNOLblText3,
            DSkin.Controls.DSkinLabel QBJMSNOLblText4,
            DSkin.Controls.DSkinLabel QBJMSNOLblText5,
            DSkin.Controls.DSkinLabel QBMACLbl,
            DSkin.Controls.DSkinLabel QBMACLblText1,
            DSkin.Controls.DSkinLabel QBMACLblText2,
            DSkin.Controls.DSkinLabel QBMACLblText3,
            DSkin.Controls.DSkinLabel QBMACLblText4,
            DSkin.Controls.DSkinLabel QBMACLblText5
            )
        {
            this._QBJMSNOLbl = QBJMSNOLbl;
            this._QBMACLbl = QBMACLbl;
            this._QBJMSNOLblText1 = QBJMSNOLblText1;
            this._QBMACLblText1 = QBMACLblText1;
            this._QBJMSNOLblText2 = QBJMSNOLblText2;
            this._QBMACLblText2 = QBMACLblText2;
            this._QBJMSNOLblText3 = QBJMSNOLblText3;
            this._QBMACLblText3 = QBMACLblText3;
            this._QBJMSNOLblText4 = QBJMSNOLblText4;
            this._QBMACLblText4 = QBMACLblText4;
            this._QBJMSNOLblText5 = QBJMSNOLblText5;
            this._QBMACLblText5 = QBMACLblText5;
        }



        //绑定清单加密锁号及机器MAC信息
        public void BindDZBSTZInfo()
        {
            int listBidFeature = GlobalQingBiao.gDate.listBidFeature.Count;
            List<QingBiaoModel.QingBiao_Data_TbTz_QingDanMessage> listTbTz_QingDanMessage = GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage;
            // Removes duplicate (lock number, MAC) pairs and keeps the first of each, in the order
            // each pair first appears. For example, (A,m1), (A,m1), (B,m2) gives two entries,
            // which fill slots 1 and 2.
            listTbTz_QingDanMessage = listTbTz_QingDanMessage.GroupBy(p => new { p.Qdjmssh, p.MachineMac }).Select(g => g.First()).ToList();

            if (listTbTz_QingDanMessage.Count > 0)
            {
                // With four or more pairs, only the first four are shown and slot 5 is set to
                // "暂无". With three or fewer, the unused slots are not touched and keep whatever
                // text they already had.
                if (listTbTz_QingDanMessage.Count >= 4)
                {
                    //业主只要求1、2、3、4，只读取前四个
                    this._QBJMSNOLblText1.Text = listTbTz_QingDanMessage[0].Qdjmssh;
                    this._QBMACLblText1.Text = listTbTz_QingDanMessage[0].MachineMac;

                    this._QBJMSNOLblText2.Text = listTbTz_QingDanMessage[1].Qdjmssh;
                    this._QBMACLblText2.Text = listTbTz_QingDanMessage[1].MachineMac;

                    this._QBJMSNOLblText3.Text = listTbTz_QingDanMessage[2].Qdjmssh;
                    this._QBMACLblText3.Text = listTbTz_QingDanMessage[2].MachineMac;

                    this._QBJMSNOLblText4.Text = listTbTz_QingDanMessage[3].Qdjmssh;
                    this._QBMACLblText4.Text = listTbTz_QingDanMessage[3].MachineMac;

                    this._QBJMSNOLblText5.Text = "暂无";
                    this._QBMACLblText5.Text = "暂无";
                }
                else if (listTbTz_QingDanMessage.Count == 3)
                {
                    this._QBJMSNOLblText1.Text = listTbTz_QingDanMessage[0].Qdjmssh;
                    this._QBMACLblText1.Text = listTbTz_QingDanMessage[0].MachineMac;

                    this._QBJMSNOLblText2.Text = listTbTz_QingDanMessage[1].Qdjmssh;
                    this._QBMACLblText2.Text = listTbTz_QingDanMessage[1].MachineMac;

                    this._QBJMSNOLblText3.Text = listTbTz_QingDanMessage[2].Qdjmssh;
                    this._QBMACLblText3.Text = listTbTz_QingDanMessage[2].MachineMac;
                }
                else if (listTbTz_QingDanMessage.Count == 2)
                {
                    this._QBJMSNOLblText1.Text = listTbTz_QingDanMessage[0].Qdjmssh;
                    this._QBMACLblText1.Text = listTbTz_QingDanMessage[0].MachineMac;

                    this._QBJMSNOLblText2.Text = listTbTz_QingDanMessage[1].Qdjmssh;
                    this._QBMACLblText2.Text = listTbTz_QingDanMessage[1].MachineMac;
                }
                else if (listTbTz_QingDanMessage.Count == 1)
                {
                    // An empty list reaches none of these branches, so no label changes.
                    this._QBJMSNOLblText1.Text = listTbTz_QingDanMessage[0].Qdjmssh ;
                    this._QBMACLblText1.Text = listTbTz_QingDanMessage[0].MachineMac ;

                }
            }

        }


        //复制电子保书条转信息
        public bool CopyDZBSTZInfo()
        {
            try
            {
                string str1 = this._QBJMSNOLbl.Text;
                string str11 = this._QBJMSNOLblText1.Text;
                string str2 = this._QBJMSNOLblText2.Text;
                string str3 = this._QBJMSNOLblText3.Text;
                string str4 = this._QBJMSNOLblText4.Text;
                string str5 = this._QBJMSNOLblText5.Text;

                string str6 = this._QBMACLbl.Text;
                string str61 = this._QBMACLblText1.Text;
                string str7 = this._QBMACLblText2.Text;
                string str8 = this._QBMACLblText3.Text;
                string str9 = this._QBMACLblText4.Text;
                string str10 = this._QBMACLblText5.Text;

                // Each row is its header label followed by the five value labels, joined with five
                // spaces and ended with CRLF, so the copied text forms two lines.
                string method = str1 + "     " + str11 + "     " + str2 + "     " + str3 + "     " + str4 + "     " + str5 + "\r\n";
                method += str6 + "     " + str61 + "     " + str7 + "     " + str8 + "     " + str9 + "     " + str10 + "\r\n";

                // With a single argument, the data is not kept on the clipboard after the
                // application exits. Clipboard calls need an STA thread, and any failure here goes
                // to the catch block.
                Clipboard.SetDataObject(method);

                return true;
            }
            catch (Exception ex)
            {
                // The error is logged and the method returns false, so the caller decides what to
                // tell the user.
                Log.Write2LogFiles("复制失败请改为手动复制： \r\n" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }

        }










    }
}
