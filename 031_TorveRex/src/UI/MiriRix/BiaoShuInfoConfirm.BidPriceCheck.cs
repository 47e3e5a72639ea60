/*
 * Checks that the amounts entered in the KBYLB rows agree with the same amounts in the stored type
 * "330" file and, for some regions, with values read from the bid letter page loaded into
 * webBrowser1. CompareTBBJ picks one branch by TBContext.DQInfo and, in some branches, by
 * UseZBTempCode. It returns true when the amounts agree or the check is skipped, and false, mostly
 * after a message. Single-total branches copy the type "330" file into a tmp folder, read its
 * total with BiaoShuManage.GetTBZJ and compare within a tolerance. Row-by-row branches load that
 * file once as XML and look values up through GetQDHashTable and GetQDAttributeValue, and load the
 * letter once to read values with GetHtmlValue.
 */
namespace TorveRex.UI.MiriRix
{
  using TorveRex.Bizlogic;
  using TorveRex.UI.GenBiaoShu;
  using AlvorioWinLib.Common;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.IO;
  using System.Threading;
  using System.Windows.Forms;
  using System.Xml;

  public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
  {
    /// <summary>
    /// Region branches are tested top to bottom and the first match wins, so order matters.
    /// DQSydaZa with ZSFJSZJL or ZSSS_XESG skips the second branch and falls through to the later
    /// checks. Any region or template not matched here uses the base implementation.
    /// </summary>
    public override bool CompareTBBJ()
    {
      // DQLiShui and DQTaiShun compare up to three amounts: the KBYLB bid, the total read from the
      // type "330" file and the Ept_Tbzj value in the bid letter. The whole check is skipped with
      // true when BiaoDuanType is "2" or "3".
      if ((this.TBContext.DQInfo == "DQLiShui") || (this.TBContext.DQInfo == "DQTaiShun"))
      {
        if ((this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "2") || (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "3"))
        {
          return true;
        }
        // The amount row is looked up by key '投标总价' first and '投标报价' second. If neither exists,
        // strB stays the boxed 0, whose text "0" is not empty, so the check goes on and compares 0
        // with the list total.
        DataRow[] rowArray = this.KBYLB.Select("key='投标总价'");
        object strB = 0;
        string str2 = "";
        if (rowArray.Length == 0)
        {
          rowArray = this.KBYLB.Select("key='投标报价'");
        }
        if (rowArray.Length != 0)
        {
          strB = rowArray[0]["value"];
          str2 = rowArray[0]["keyExt"].ToString();
        }
        object tBZJ = 0;
        string realName = "";
        // The highest ZBDYTimes in TBFiles selects which stored copy of the type "330" file is
        // fetched, and realName receives its file name. With no such file the method returns true
        // and nothing is compared.
        int num = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
        byte[] buffer = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out realName, num);
        if (buffer == null)
        {
          return true;
        }
        // The bytes are written under the template path's tmp folder, replacing any earlier copy
        // of the same name, because GetTBZJ is given a file path rather than the bytes.
        string testName = this.TBContext.GetTemplatePath() + @"\tmp";
        if (File.Exists(testName + @"\" + realName))
        {
          File.Delete(testName + @"\" + realName);
        }
        File.WriteAllBytes(testName + @"\" + realName, buffer);
        tBZJ = this.TBContext.BiaoShuManage.GetTBZJ(testName + @"\" + realName);
        double num2 = 0.0;
        // A DBNull or empty value gives empty text, which also skips the check with true.
        if (string.IsNullOrEmpty(strB.ToString()))
        {
          return true;
        }
        try
        {
          strB = Convert.ToDouble(strB.ToString());
        }
        catch (Exception)
        {
          MsgBox.ShowInformation("报价不是数字类型,请返回修改！");
          return false;
        }
        string str4 = "";
        double num4 = 0.0;
        // The bid letter is the first TBFileForm row with FileLX = 1. Without such a row the check
        // fails with a message instead of passing.
        DataView view2 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
        if (view2.Count == 0)
        {
          MessageBox.Show("未找到投标函！");
          return false;
        }
        // GetFile gives the letter's location, which is turned into a Uri. An empty result skips
        // loading the page.
        string file = this.TBContext.ProjectFileInfo.GetFile(view2[0][0].ToString(), view2[0][1].ToString(), true);
        if (!string.IsNullOrEmpty(file))
        {
          this.TBContext.CopyTempCtyle();
          this.webBrowser1.Url = new Uri(file);
          // Navigation is asynchronous, so this loop waits for ReadyState Complete. It sleeps 100
          // ms and calls Application.DoEvents so the control can process its load messages on this
          // UI thread. Other queued UI events can also run during the wait.
          while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
          {
            Thread.Sleep(100);
            Application.DoEvents();
          }
        }
        if (this.webBrowser1.Document != null)
        {
          // If webBrowser1 has no Document, str4 stays empty and is handled as a missing letter
          // value.
          str4 = ComFunction.GetHtmlValue(this.webBrowser1.Document, "Ept_Tbzj");
        }
        if (!string.IsNullOrEmpty(str4))
        {
          // A non-numeric letter value blocks generation with a message.
          if (!double.TryParse(str4, out num4))
          {
            MsgBox.ShowInformation("报价不是数字类型,请返回修改！");
            return false;
          }
        }
        else if ((this.TBContext.DQInfo.ToLower() != "dqtaishun") && (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "TSGLWFB"))
        {
          MessageBox.Show("请填写投标函中的报价！");
          return false;
        }
        // DQTaiShun with template TSGLWFB compares only the entered amount with the list total and
        // ignores the letter value.
        if ((this.TBContext.DQInfo.ToLower() == "dqtaishun") && (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TSGLWFB"))
        {
          if (!double.TryParse(strB.ToString(), out num2))
          {
            return true;
          }
          double num5 = 0.0;
          double.TryParse(tBZJ.ToString(), out num5);
          // Amounts count as equal when they differ by less than 0.01. For example, 1500.004 and
          // 1500.00 pass, while 1500.02 and 1500.00 do not.
          if (Math.Abs(num2 - num5) < 0.01)
          {
            return true;
          }
          // Both amounts are printed with two decimals, and each line passes its shortfall from
          // the longer length to fillempty before the amount. For example, "1234.50" (7 chars) and
          // "98.00" (5 chars) give num6 = 7, a shortfall of 0 for the first line and 2 for the
          // second. The keyExt text in str2 follows each amount.
          string str5 = num2.ToString("0.00");
          string str6 = num5.ToString("0.00");
          int num6 = Math.Max(str5.Length, str6.Length);
          string str7 = "";
          str7 = str7 + "标书信息确认：" + this.fillempty(num6 - str5.Length) + str5 + " " + str2 + "\r\n";
          str7 = str7 + "清单：" + this.fillempty(num6 - str6.Length) + str6 + " " + str2 + "\r\n";
          str7 = "报价不一致！\r\n\r\n" + str7;
          str7 = str7 + "\r\n\r\n请修改后重新生成！";
          MsgBox.ShowWarning(str7);
          return false;
        }
        if (!double.TryParse(strB.ToString(), out num2))
        {
          return true;
        }
        double num7 = 0.0;
        double.TryParse(tBZJ.ToString(), out num7);
        // Outside that case, all three pairs must agree within 0.01. A letter value that matches
        // only one of the other two still fails.
        if ((Math.Abs(num2 - num7) < 0.01) && (Math.Abs(num2 - num4) < 0.01) && (Math.Abs(num7 - num4) < 0.01))
        {
          return true;
        }
        string str8 = num2.ToString("0.00");
        string str9 = num7.ToString("0.00");
        string str10 = num4.ToString("0.00");
        // Only the form and list amounts set the width. The letter line is padded against that
        // same width, even though its own length is not part of it.
        int length = Math.Max(str8.Length, str9.Length);
        string str11 = "";
        str11 = str11 + "标书信息确认：" + this.fillempty(length - str8.Length) + str8 + " " + str2 + "\r\n";
        str11 = str11 + "清单：" + this.fillempty(length - str9.Length) + str9 + " " + str2 + "\r\n";
        str11 = str11 + "投标函：" + this.fillempty(length - str10.Length) + str10 + " " + str2;
        str11 = "报价不一致！\r\n\r\n" + str11;
        str11 = str11 + "\r\n\r\n请修改后重新生成！";
        MsgBox.ShowWarning(str11);
        return false;
      }
      // The DQSydaZa branch is entered only when its template is neither ZSFJSZJL nor ZSSS_XESG.
      if ((((this.TBContext.DQInfo.ToLower() == "miririx") || (this.TBContext.DQInfo == "DQHuZhou")) || ((this.TBContext.DQInfo == "DQSydaZa") && ((this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "ZSFJSZJL") && (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "ZSSS_XESG")))) || (this.TBContext.DQInfo.ToLower() == "dqshengzhou"))
      {
        // Serves MiriRix and DQShengZhou (any case), DQHuZhou, and DQSydaZa with other templates.
        // Like the first branch, it skips BiaoDuanType "2" and "3".
        if ((this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "2") || (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "3"))
        {
          return true;
        }
        // The amount row is tried under three keys in turn. Unlike the first branch, finding none
        // returns true instead of comparing 0.
        DataRow[] rowArray2 = this.KBYLB.Select("key='投标总价'");
        object obj3 = 0;
        string format = "";
        if (rowArray2.Length == 0)
        {
          rowArray2 = this.KBYLB.Select("key='投标报价'");
        }
        if (rowArray2.Length == 0)
        {
          rowArray2 = this.KBYLB.Select("key='报价'");
        }
        if (rowArray2.Length != 0)
        {
          obj3 = rowArray2[0]["value"];
          format = rowArray2[0]["keyExt"].ToString();
        }
        else
        {
          return true;
        }
        object obj4 = 0;
        string path = "";
        // This uses the same fetch and tmp copy as the first branch: the newest ZBDYTimes copy of
        // the type "330" file is rewritten to the tmp folder, and GetTBZJ reads the list total
        // from it. No file means true.
        int num8 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
        byte[] buffer2 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out path, num8);
        if (buffer2 == null)
        {
          return true;
        }
        string str14 = this.TBContext.GetTemplatePath() + @"\tmp";
        if (File.Exists(str14 + @"\" + path))
        {
          File.Delete(str14 + @"\" + path);
        }
        File.WriteAllBytes(str14 + @"\" + path, buffer2);
        obj4 = this.TBContext.BiaoShuManage.GetTBZJ(str14 + @"\" + path);
        double num9 = 0.0;
        if (string.IsNullOrEmpty(obj3.ToString()))
        {
          return true;
        }
        // Non-numeric text fails with a message. The following TryParse then works on the
        // converted double's own text.
        try
        {
          obj3 = Convert.ToDouble(obj3.ToString());
        }
        catch (Exception)
        {
          MsgBox.ShowInformation("报价不是数字类型,请返回修改！");
          return false;
        }
        if (!double.TryParse(obj3.ToString(), out num9))
        {
          return true;
        }
        double num10 = 0.0;
        double.TryParse(obj4.ToString(), out num10);
        // Only two amounts are compared here, within 0.01; the bid letter is not opened in this
        // branch.
        if (Math.Abs(num9 - num10) < 0.01)
        {
          return true;
        }
        // The "0,000.00" format inserts group separators and keeps at least four integer digits.
        // So 98 prints as "0,098.00" and 1234567.8 as "1,234,567.80", with separators following
        // the current culture.
        string str15 = num9.ToString("0,000.00");
        string str16 = num10.ToString("0,000.00");
        int num11 = Math.Max(str15.Length, str16.Length);
        string text1 = "";
        // Template HZGLSXFTYFB labels the entered amount as the 开标一览表 figure; every other template
        // labels it as the 投标函 figure.
        if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZGLSXFTYFB"))
        {
          text1 = text1 + "开标一览表报价为：" + this.fillempty(num11 - str15.Length) + str15 + " " + format + "\r\n";
        }
        else
        {
          text1 = text1 + "投标函报价为：" + this.fillempty(num11 - str15.Length) + str15 + " " + format + "\r\n";
        }
        text1 = text1 + "清单中报价为：" + this.fillempty(num11 - str16.Length) + str16 + " " + format;
        // The heading and footer are offset by arithmetic on half the message length, using
        // integer division. With a 60-character text1, num12 = 30, so the heading gets (30 - 9) /
        // 2 = 10 from fillempty and the footer gets (30 - 1 - 8) / 2 = 10.
        int num12 = text1.Length / 2;
        text1 = this.fillempty((num12 - 9) / 2) + "报价不一致！！！\r\n\r\n" + text1;
        text1 = text1 + "\r\n\r\n" + this.fillempty(((num12 - 1) - 8) / 2) + "请修改后重新生成！";
        MsgBox.ShowWarning(text1);
        return false;
      }
      // DQPingYang checks only templates PYWFB and PYLHFB; any other template goes straight to the
      // base check.
      if (this.TBContext.DQInfo.ToLower() == "dqpingyang")
      {
        if ((this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "PYWFB") && (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "PYLHFB"))
        {
          return base.CompareTBBJ();
        }
        if ((this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "2") || (this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "3"))
        {
          return true;
        }
        DataRow[] rowArray3 = this.KBYLB.Select("key='投标总价'");
        object obj5 = 0;
        // In this branch realName holds the keyExt text printed after each amount, while str18
        // receives the stored file name.
        string realName = "";
        if (rowArray3.Length == 0)
        {
          rowArray3 = this.KBYLB.Select("key='投标报价'");
        }
        if (rowArray3.Length != 0)
        {
          obj5 = rowArray3[0]["value"];
          realName = rowArray3[0]["keyExt"].ToString();
        }
        object obj6 = 0;
        string str18 = "";
        int num13 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
        byte[] buffer3 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out str18, num13);
        if (buffer3 == null)
        {
          return true;
        }
        string str19 = this.TBContext.GetTemplatePath() + @"\tmp";
        if (File.Exists(str19 + @"\" + str18))
        {
          File.Delete(str19 + @"\" + str18);
        }
        File.WriteAllBytes(str19 + @"\" + str18, buffer3);
        obj6 = this.TBContext.BiaoShuManage.GetTBZJ(str19 + @"\" + str18);
        double num14 = 0.0;
        if (string.IsNullOrEmpty(obj5.ToString()))
        {
          return true;
        }
        try
        {
          obj5 = Convert.ToDouble(obj5.ToString());
        }
        catch (Exception)
        {
          MsgBox.ShowInformation("报价不是数字类型,请返回修改！");
          return false;
        }
        if (!double.TryParse(obj5.ToString(), out num14))
        {
          return true;
        }
        double num15 = 0.0;
        double.TryParse(obj6.ToString(), out num15);
        // PingYang accepts differences up to and including 1.0. For example, 100000.00 against
        // 100001.00 passes, and against 100001.01 fails.
        if (Math.Abs(num14 - num15) <= 1.0)
        {
          return true;
        }
        // This warning uses the grouped "0,000.00" format but none of the heading offset
        // arithmetic.
        string str20 = num14.ToString("0,000.00");
        string str21 = num15.ToString("0,000.00");
        int num16 = Math.Max(str20.Length, str21.Length);
        string str22 = "";
        str22 = str22 + "标书信息确认：" + this.fillempty(num16 - str20.Length) + str20 + " " + realName + "\r\n";
        str22 = str22 + "清单：" + this.fillempty(num16 - str21.Length) + str21 + " " + realName;
        str22 = "投标报价与清单中的不一致！\r\n\r\n" + str22;
        str22 = str22 + "\r\n\r\n请修改后重新生成！";
        MsgBox.ShowWarning(str22);
        return false;
      }
      // NoFanBenZJRA is matched by template code whatever the region, but only when no region
      // branch above has already taken the call.
      if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "NoFanBenZJRA")
      {
        XmlDocument xmlFile = null;
        string str23 = "";
        string str24 = "";
        // GetQDHashTable supplies, for each comparable key, the string array passed to
        // GetQDAttributeValue. Rows whose key is missing from it are not compared.
        Dictionary<string, string[]> qDHashTable = this.GetQDHashTable();
        // Every KBYLB row is visited through its DefaultView. Mismatches are appended to str24 and
        // reported together after the loop, rather than stopping at the first.
        foreach (DataRowView view3 in this.KBYLB.DefaultView)
        {
          string str25 = view3["Attribute"].ToString();
          view3["AttributeBeiZhu"].ToString();
          string str26 = view3["value"].ToString();
          string key = view3["Key"].ToString();
          // Only rows whose Attribute contains Ept_ or sys_ take part. The first such row loads
          // the list file, so it is loaded at most once per call.
          if (str25.Contains("Ept_") || str25.Contains("sys_"))
          {
            if (xmlFile == null)
            {
              string path = "";
              int num18 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
              byte[] buffer4 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out path, num18);
              // A missing type "330" file sets the form's DialogResult to OK and returns true; for
              // a form shown with ShowDialog, setting DialogResult also ends the dialog.
              if (buffer4 == null)
              {
                base.DialogResult = DialogResult.OK;
                return true;
              }
              string str28 = this.TBContext.GetTemplatePath() + @"\tmp";
              if (File.Exists(str28 + @"\" + path))
              {
                File.Delete(str28 + @"\" + path);
              }
              File.WriteAllBytes(str28 + @"\" + path, buffer4);
              xmlFile = new XmlDocument();
              // XmlResolver is set to null before Load, so references to external resources in the
              // file are not resolved while parsing.
              xmlFile.XmlResolver = null;
              xmlFile.Load(str28 + @"\" + path);
            }
            // sys_ rows can trigger the load above but are never compared themselves.
            if (!str25.Contains("sys_") && qDHashTable.ContainsKey(key))
            {
              if (str25.Equals("Ept_Tbzj") && ((this.TBContext.ProjectFileInfo.CurrentProject.XMType != "3") && (this.TBContext.ProjectFileInfo.CurrentProject.XMType != "2")))
              {
                double num20 = Convert.ToDouble(this.GetQDAttributeValue(key, xmlFile, qDHashTable[key])) + Convert.ToDouble(this.GetQDAttributeValue("预备金", xmlFile, qDHashTable["预备金"]));
                str23 = num20.ToString();
                // The amounts are compared as numbers to within half a cent, so equal amounts in
                // different text forms match. For example, a sum formatting as "1000" matches an
                // entered "1000.00".
                double num19;
                if (!double.TryParse(str26, out num19) || (Math.Abs(num20 - num19) >= 0.005))
                {
                  str24 = str24 + key + "与清单中的不一致\r\n";
                  str24 = str24 + "清单：" + str23 + "\r\n投标函：" + str26 + "\r\n";
                }
              }
              else
              {
                // Other keys compare text exactly, so "1000" and "1000.00" count as different
                // here.
                str23 = this.GetQDAttributeValue(key, xmlFile, qDHashTable[key]);
                if (str23 != str26)
                {
                  str24 = str24 + key + "与清单中的不一致\r\n";
                  str24 = str24 + "清单：" + str23 + "\r\n投标函：" + str26 + "\r\n";
                }
              }
            }
          }
        }
        // An empty str24 means every compared row matched.
        if (!string.IsNullOrEmpty(str24))
        {
          MessageBox.Show(str24);
          return false;
        }
        return true;
      }
      // DQChangXing has no BiaoDuanType exemption. It compares the entered total with the list
      // total and allows a difference of up to 1.0.
      if (this.TBContext.DQInfo == "DQChangXing")
      {
        DataRow[] rowArray4 = this.KBYLB.Select("key='投标总价'");
        object obj7 = 0;
        string text2 = "";
        if (rowArray4.Length == 0)
        {
          rowArray4 = this.KBYLB.Select("key='投标报价'");
        }
        // If neither key is found, obj7 stays 0 and is compared with the list total like any
        // entered value.
        if (rowArray4.Length != 0)
        {
          obj7 = rowArray4[0]["value"];
          text2 = rowArray4[0]["keyExt"].ToString();
        }
        object obj8 = 0;
        string str30 = "";
        int num21 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
        byte[] buffer5 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out str30, num21);
        if (buffer5 == null)
        {
          return true;
        }
        string str31 = this.TBContext.GetTemplatePath() + @"\tmp";
        if (File.Exists(str31 + @"\" + str30))
        {
          File.Delete(str31 + @"\" + str30);
        }
        File.WriteAllBytes(str31 + @"\" + str30, buffer5);
        obj8 = this.TBContext.BiaoShuManage.GetTBZJ(str31 + @"\" + str30);
        double num22 = 0.0;
        if (string.IsNullOrEmpty(obj7.ToString()))
        {
          return true;
        }
        try
        {
          obj7 = Convert.ToDouble(obj7.ToString());
        }
        catch (Exception)
        {
          MsgBox.ShowInformation("报价不是数字类型,请返回修改！");
          return false;
        }
        if (!double.TryParse(obj7.ToString(), out num22))
        {
          return true;
        }
        double num23 = 0.0;
        double.TryParse(obj8.ToString(), out num23);
        if (Math.Abs(num22 - num23) <= 1.0)
        {
          return true;
        }
        string str32 = num22.ToString("0,000.00");
        string str33 = num23.ToString("0,000.00");
        int num24 = Math.Max(str32.Length, str33.Length);
        string str34 = "";
        str34 = str34 + "投标总价中报价为：" + this.fillempty(num24 - str32.Length) + str32 + " " + text2 + "\r\n";
        str34 = str34 + "清单中报价为：" + this.fillempty(num24 - str33.Length) + str33 + " " + text2;
        // Heading and footer placement use the same half-length arithmetic as the MiriRix branch.
        int num25 = str34.Length / 2;
        str34 = this.fillempty((num25 - 9) / 2) + "报价不一致！！！\r\n\r\n" + str34;
        str34 = str34 + "\r\n\r\n" + this.fillempty(((num25 - 1) - 8) / 2) + "请修改后重新生成！";
        MsgBox.ShowWarning(str34);
        return false;
      }
      // DQTongXiang repeats the DQChangXing check step for step, with the same keys, the same 1.0
      // tolerance and the same message layout.
      if (this.TBContext.DQInfo == "DQTongXiang")
      {
        DataRow[] rowArray5 = this.KBYLB.Select("key='投标总价'");
        object obj9 = 0;
        string text3 = "";
        if (rowArray5.Length == 0)
        {
          rowArray5 = this.KBYLB.Select("key='投标报价'");
        }
        if (rowArray5.Length != 0)
        {
          obj9 = rowArray5[0]["value"];
          text3 = rowArray5[0]["keyExt"].ToString();
        }
        object obj10 = 0;
        string str36 = "";
        int num26 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
        byte[] buffer6 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out str36, num26);
        if (buffer6 == null)
        {
          return true;
        }
        string str37 = this.TBContext.GetTemplatePath() + @"\tmp";
        if (File.Exists(str37 + @"\" + str36))
        {
          File.Delete(str37 + @"\" + str36);
        }
        File.WriteAllBytes(str37 + @"\" + str36, buffer6);
        obj10 = this.TBContext.BiaoShuManage.GetTBZJ(str37 + @"\" + str36);
        double num27 = 0.0;
        if (string.IsNullOrEmpty(obj9.ToString()))
        {
          return true;
        }
        try
        {
          obj9 = Convert.ToDouble(obj9.ToString());
        }
        catch (Exception)
        {
          MsgBox.ShowInformation("报价不是数字类型,请返回修改！");
          return false;
        }
        if (!double.TryParse(obj9.ToString(), out num27))
        {
          return true;
        }
        double num28 = 0.0;
        double.TryParse(obj10.ToString(), out num28);
        if (Math.Abs(num27 - num28) <= 1.0)
        {
          return true;
        }
        string str38 = num27.ToString("0,000.00");
        string str39 = num28.ToString("0,000.00");
        int num29 = Math.Max(str38.Length, str39.Length);
        string str40 = "";
        str40 = str40 + "投标总价中报价为：" + this.fillempty(num29 - str38.Length) + str38 + " " + text3 + "\r\n";
        str40 = str40 + "清单中报价为：" + this.fillempty(num29 - str39.Length) + str39 + " " + text3;
        int num30 = str40.Length / 2;
        str40 = this.fillempty((num30 - 9) / 2) + "报价不一致！！！\r\n\r\n" + str40;
        str40 = str40 + "\r\n\r\n" + this.fillempty(((num30 - 1) - 8) / 2) + "请修改后重新生成！";
        MsgBox.ShowWarning(str40);
        return false;
      }
      // DQAnJi and DQAnJiNew check every KBYLB row: letter rows against values read from the
      // loaded letter page, and Ept_/sys_ rows against the list XML. AJSLFB, AJBZXEFB and AJBZSLFB
      // each route rows their own way; all other templates use the last block in the loop.
      if (this.TBContext.DQInfo.Equals("DQAnJi") || this.TBContext.DQInfo.Equals("DQAnJiNew"))
      {
        // browser4 only marks that the letter has been loaded, since the page itself is always
        // loaded into webBrowser1. document3 holds the list XML once it is loaded.
        WebBrowser browser4 = null;
        XmlDocument document3 = null;
        // str41 holds the value read for the current row, and str42 collects the mismatch report
        // shown after the loop.
        string str41 = "";
        string str42 = "";
        Dictionary<string, string[]> dictionary2 = this.GetQDHashTable();
        foreach (DataRowView view4 in this.KBYLB.DefaultView)
        {
          string str43 = view4["Attribute"].ToString();
          view4["AttributeBeiZhu"].ToString();
          string str44 = view4["value"].ToString();
          string str45 = view4["Key"].ToString();
          // For AJSLFB, rows with an empty Attribute, or one without Ept_ or sys_, go to the
          // letter, except Xmjl. Bzj rows are therefore compared with the letter here.
          if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJSLFB")
          {
            if (string.IsNullOrEmpty(str43) || (!str43.Contains("Ept_") && (!str43.Contains("sys_") && !str43.Equals("Xmjl"))))
            {
              if (browser4 == null)
              {
                // The letter is found by FileLX = 1, then by a file name containing 投标函. If there
                // is still none, or its DisplayType is "25", TBFiles is searched by RealName
                // instead. Finding nothing returns true at once and drops any mismatches already
                // in str42.
                DataView view5 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                if (view5.Count == 0)
                {
                  view5 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                }
                if ((view5.Count == 0) || (view5[0][2].ToString() == "25"))
                {
                  view5 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%投标函%'");
                }
                if (view5.Count == 0)
                {
                  return true;
                }
                string str46 = this.TBContext.ProjectFileInfo.GetFile(view5[0][0].ToString(), view5[0][1].ToString(), true);
                if (!string.IsNullOrEmpty(str46))
                {
                  this.TBContext.CopyTempCtyle();
                  browser4 = new WebBrowser();
                  this.webBrowser1.Url = new Uri(str46);
                  while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                  {
                    Thread.Sleep(100);
                    Application.DoEvents();
                  }
                }
              }
              if (this.webBrowser1.Document != null)
              {
                // GetHtmlAttribute maps the row key to the page attribute to read. An empty result
                // stops the whole check with a configuration message and false.
                string htmlAttribute = this.GetHtmlAttribute(str45);
                if (string.IsNullOrEmpty(htmlAttribute))
                {
                  MessageBox.Show("您的数据库配置有误，请确认！");
                  return false;
                }
                str41 = ComFunction.GetHtmlValue(this.webBrowser1.Document, htmlAttribute);
              }
              // Letter values compare as exact text.
              if (str41 != str44)
              {
                str42 = str42 + str45 + "与投标函中的不一致\r\n";
                str42 = str42 + "投标函：" + str41 + "\r\n标书信息确认：" + str44 + "\r\n";
              }
              continue;
            }
            // Rows reaching here are Ept_/sys_ rows or Xmjl; Xmjl rows are skipped by the
            // continue.
            if (!str43.Contains("Ept_") && !str43.Contains("sys_"))
            {
              if (!str43.Equals("Bzj") && !str43.Equals("Xmjl"))
              {
                return false;
              }
              continue;
            }
            // The list file is loaded once into document3, in the same way as in the NoFanBenZJRA
            // branch.
            if (document3 == null)
            {
              string path = "";
              int num31 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
              byte[] buffer7 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out path, num31);
              if (buffer7 == null)
              {
                base.DialogResult = DialogResult.OK;
                return true;
              }
              string str48 = this.TBContext.GetTemplatePath() + @"\tmp";
              if (File.Exists(str48 + @"\" + path))
              {
                File.Delete(str48 + @"\" + path);
              }
              File.WriteAllBytes(str48 + @"\" + path, buffer7);
              document3 = new XmlDocument();
              document3.XmlResolver = null;
              document3.Load(str48 + @"\" + path);
            }
            if (!str43.Contains("sys_") && dictionary2.ContainsKey(str45))
            {
              str41 = this.GetQDAttributeValue(str45, document3, dictionary2[str45]);
              if (str41 != str44)
              {
                str42 = str42 + str45 + "与清单中的不一致\r\n";
                str42 = str42 + "清单：" + str41 + "\r\n标书信息确认：" + str44 + "\r\n";
              }
            }
            continue;
          }
          // AJBZXEFB tests the upper-cased Attribute for "EP" or "SYS_", so matching ignores case
          // and any Attribute containing EP counts as a list row. All other rows, and empty ones,
          // go to the letter.
          if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZXEFB")
          {
            if (string.IsNullOrEmpty(str43) || (!str43.ToUpper().Contains("EP") && !str43.ToUpper().Contains("SYS_")))
            {
              // Here only TBFileForm is searched. Finding none, or a DisplayType of "25", returns
              // true without the TBFiles fallback.
              if (browser4 == null)
              {
                DataView view6 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                if (view6.Count == 0)
                {
                  view6 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                }
                if ((view6.Count == 0) || (view6[0][2].ToString() == "25"))
                {
                  return true;
                }
                string fileURL = this.TBContext.ProjectFileInfo.GetFile(view6[0][0].ToString(), view6[0][1].ToString(), true);
                if (!string.IsNullOrEmpty(fileURL))
                {
                  this.TBContext.CopyTempCtyle();
                  browser4 = new WebBrowser();
                  this.webBrowser1.Url = new Uri(fileURL);
                  while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                  {
                    Thread.Sleep(100);
                    Application.DoEvents();
                  }
                }
              }
              if (this.webBrowser1.Document != null)
              {
                // An unmapped key skips the row instead of raising a configuration error.
                string str51 = this.GetHtmlAttribute(str45);
                if (string.IsNullOrEmpty(str51))
                {
                  continue;
                }
                str41 = ComFunction.GetHtmlValue(this.webBrowser1.Document, str51);
              }
              if (str41 != str44)
              {
                str42 = str42 + str45 + "与投标函中的不一致\r\n";
                // These reports list the form value before the letter value, the reverse order of
                // the AJSLFB wording.
                str42 = str42 + "标书信息确认：" + str44 + "\r\n";
                str42 = str42 + "投标函：" + str41 + "\r\n";
              }
              continue;
            }
            if (!str43.ToUpper().Contains("EP") && !str43.ToUpper().Contains("SYS_"))
            {
              return false;
            }
            if (document3 == null)
            {
              string path = "";
              int num32 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
              byte[] buffer8 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out path, num32);
              if (buffer8 == null)
              {
                base.DialogResult = DialogResult.OK;
                return true;
              }
              // This template writes the list copy to TBContext.TemplateTmpPath instead of the tmp
              // folder under GetTemplatePath().
              string str52 = this.TBContext.TemplateTmpPath;
              if (File.Exists(str52 + @"\" + path))
              {
                File.Delete(str52 + @"\" + path);
              }
              File.WriteAllBytes(str52 + @"\" + path, buffer8);
              document3 = new XmlDocument();
              document3.XmlResolver = null;
              document3.Load(str52 + @"\" + path);
            }
            // Every list row with a key in dictionary2 is compared here, sys_ rows included.
            if (!dictionary2.ContainsKey(str45))
            {
              continue;
            }
            str41 = this.GetQDAttributeValue(str45, document3, dictionary2[str45]);
            if (str41 != str44)
            {
              str42 = str42 + str45 + "与清单中的不一致\r\n";
              str42 = str42 + "标书信息确认：" + str44 + "\r\n";
              str42 = str42 + "清单：" + str41 + "\r\n";
            }
            continue;
          }
          // AJBZSLFB follows AJBZXEFB, including its letter lookup without a TBFiles fallback. The
          // difference is that rows containing lower-case sys_ are not compared with the list.
          if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZSLFB")
          {
            if (string.IsNullOrEmpty(str43) || (!str43.ToUpper().Contains("EP") && !str43.ToUpper().Contains("SYS_")))
            {
              if (browser4 == null)
              {
                DataView view7 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
                if (view7.Count == 0)
                {
                  view7 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
                }
                if ((view7.Count == 0) || (view7[0][2].ToString() == "25"))
                {
                  return true;
                }
                string str53 = this.TBContext.ProjectFileInfo.GetFile(view7[0][0].ToString(), view7[0][1].ToString(), true);
                if (!string.IsNullOrEmpty(str53))
                {
                  this.TBContext.CopyTempCtyle();
                  browser4 = new WebBrowser();
                  this.webBrowser1.Url = new Uri(str53);
                  while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                  {
                    Thread.Sleep(100);
                    Application.DoEvents();
                  }
                }
              }
              if (this.webBrowser1.Document != null)
              {
                string str54 = this.GetHtmlAttribute(str45);
                if (string.IsNullOrEmpty(str54))
                {
                  continue;
                }
                str41 = ComFunction.GetHtmlValue(this.webBrowser1.Document, str54);
              }
              if (str41 != str44)
              {
                str42 = str42 + str45 + "与投标函中的不一致\r\n";
                str42 = str42 + "标书信息确认：" + str44 + "\r\n";
                str42 = str42 + "投标函：" + str41 + "\r\n";
              }
              continue;
            }
            if (!str43.ToUpper().Contains("EP") && !str43.ToUpper().Contains("SYS_"))
            {
              return false;
            }
            if (document3 == null)
            {
              string path = "";
              int num33 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
              byte[] buffer9 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out path, num33);
              if (buffer9 == null)
              {
                base.DialogResult = DialogResult.OK;
                return true;
              }
              string str55 = this.TBContext.TemplateTmpPath;
              if (File.Exists(str55 + @"\" + path))
              {
                File.Delete(str55 + @"\" + path);
              }
              File.WriteAllBytes(str55 + @"\" + path, buffer9);
              document3 = new XmlDocument();
              document3.XmlResolver = null;
              document3.Load(str55 + @"\" + path);
            }
            if (str43.Contains("sys_") || !dictionary2.ContainsKey(str45))
            {
              continue;
            }
            str41 = this.GetQDAttributeValue(str45, document3, dictionary2[str45]);
            if (str41 != str44)
            {
              str42 = str42 + str45 + "与清单中的不一致\r\n";
              str42 = str42 + "标书信息确认：" + str44 + "\r\n";
              str42 = str42 + "清单：" + str41 + "\r\n";
            }
            continue;
          }
          // All other AnJi templates send rows that are empty, or lack Ept_, sys_, Bzj and Xmjl,
          // to the letter. Ept_/sys_ rows go to the list, and Bzj and Xmjl rows are skipped.
          if (string.IsNullOrEmpty(str43) || (!str43.Contains("Ept_") && (!str43.Contains("sys_") && (!str43.Equals("Bzj") && !str43.Equals("Xmjl")))))
          {
            if (browser4 == null)
            {
              // The letter lookup and its fallbacks match the AJSLFB block, including returning
              // true when nothing is found.
              DataView view8 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
              if (view8.Count == 0)
              {
                view8 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
              }
              if ((view8.Count == 0) || (view8[0][2].ToString() == "25"))
              {
                view8 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%投标函%'");
              }
              if (view8.Count == 0)
              {
                return true;
              }
              string str56 = this.TBContext.ProjectFileInfo.GetFile(view8[0][0].ToString(), view8[0][1].ToString(), true);
              if (!string.IsNullOrEmpty(str56))
              {
                this.TBContext.CopyTempCtyle();
                browser4 = new WebBrowser();
                this.webBrowser1.Url = new Uri(str56);
                while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                {
                  Thread.Sleep(100);
                  Application.DoEvents();
                }
              }
            }
            if (this.webBrowser1.Document != null)
            {
              string str57 = this.GetHtmlAttribute(str45);
              if (string.IsNullOrEmpty(str57))
              {
                MessageBox.Show("您的数据库配置有误，请确认！");
                return false;
              }
              str41 = ComFunction.GetHtmlValue(this.webBrowser1.Document, str57);
            }
            if (str41 != str44)
            {
              str42 = str42 + str45 + "与投标函中的不一致\r\n";
              str42 = str42 + "投标函：" + str41 + "\r\n标书信息确认：" + str44 + "\r\n";
            }
          }
          else if (str43.Contains("Ept_") || str43.Contains("sys_"))
          {
            if (document3 == null)
            {
              string path = "";
              int num34 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
              byte[] buffer10 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out path, num34);
              if (buffer10 == null)
              {
                base.DialogResult = DialogResult.OK;
                return true;
              }
              string str58 = this.TBContext.GetTemplatePath() + @"\tmp";
              if (File.Exists(str58 + @"\" + path))
              {
                File.Delete(str58 + @"\" + path);
              }
              File.WriteAllBytes(str58 + @"\" + path, buffer10);
              document3 = new XmlDocument();
              document3.XmlResolver = null;
              document3.Load(str58 + @"\" + path);
            }
            // As in the other branches, sys_ rows and keys missing from dictionary2 can load the
            // list but are not compared.
            if (!str43.Contains("sys_") && dictionary2.ContainsKey(str45))
            {
              str41 = this.GetQDAttributeValue(str45, document3, dictionary2[str45]);
              if (str41 != str44)
              {
                str42 = str42 + str45 + "与清单中的不一致\r\n";
                str42 = str42 + "清单：" + str41 + "\r\n标书信息确认：" + str44 + "\r\n";
              }
            }
          }
          else if (!str43.Equals("Bzj") && !str43.Equals("Xmjl"))
          {
            return false;
          }
        }
        // The collected report is shown once and fails the check; with no mismatches, the rows
        // pass.
        if (!string.IsNullOrEmpty(str42))
        {
          MessageBox.Show(str42);
          return false;
        }
        return true;
      }
      // DQCangNan sends rows without Ept_ or sys_ to the letter and Ept_/sys_ rows to the list,
      // and adds the 预备金 rule for Ept_Tbzj.
      if (this.TBContext.DQInfo.Equals("DQCangNan"))
      {
        WebBrowser browser6 = null;
        XmlDocument document4 = null;
        string str59 = "";
        string str60 = "";
        Dictionary<string, string[]> dictionary3 = this.GetQDHashTable();
        foreach (DataRowView view9 in this.KBYLB.DefaultView)
        {
          string str61 = view9["Attribute"].ToString();
          view9["AttributeBeiZhu"].ToString();
          string str62 = view9["value"].ToString();
          string str63 = view9["Key"].ToString();
          if (string.IsNullOrEmpty(str61) || (!str61.Contains("Ept_") && !str61.Contains("sys_")))
          {
            if (browser6 == null)
            {
              DataView view10 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
              // For template CNXEWFB only the FileLX = 1 row is used, with no name search and no
              // TBFiles fallback. A row with DisplayType "25" is kept rather than replaced.
              if ((view10.Count == 0) && (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CNXEWFB"))
              {
                view10 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileName like '%投标函%'");
              }
              if ((view10.Count == 0) || (view10[0][2].ToString() == "25"))
              {
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CNXEWFB")
                {
                  view10 = this.TBContext.ProjectFileInfo.ExecuteDataView("Select RealName,FileCatalog From TBFiles Where RealName like '%投标函%'");
                }
              }
              if (view10.Count == 0)
              {
                return true;
              }
              string str64 = this.TBContext.ProjectFileInfo.GetFile(view10[0][0].ToString(), view10[0][1].ToString(), true);
              if (!string.IsNullOrEmpty(str64))
              {
                this.TBContext.CopyTempCtyle();
                browser6 = new WebBrowser();
                this.webBrowser1.Url = new Uri(str64);
                while (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                {
                  Thread.Sleep(100);
                  Application.DoEvents();
                }
              }
            }
            if (this.webBrowser1.Document != null)
            {
              string str65 = this.GetHtmlAttribute(str63);
              if (string.IsNullOrEmpty(str65))
              {
                MessageBox.Show("您的数据库配置有误，请确认！");
                return false;
              }
              str59 = ComFunction.GetHtmlValue(this.webBrowser1.Document, str65);
            }
            if (str59 != str62)
            {
              str60 = str60 + str63 + "与投标函中的不一致\r";
              str60 = str60 + "投标函：" + str59 + "\r\n标书信息确认：" + str62 + "\r\n";
            }
            continue;
          }
          if (!str61.Contains("Ept_") && !str61.Contains("sys_"))
          {
            return false;
          }
          if (document4 == null)
          {
            string path = "";
            int num35 = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            byte[] buffer11 = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out path, num35);
            // A missing list file sets DialogResult to OK and returns true, as in the other
            // row-by-row branches.
            if (buffer11 == null)
            {
              base.DialogResult = DialogResult.OK;
              return true;
            }
            string str66 = this.TBContext.GetTemplatePath() + @"\tmp";
            if (File.Exists(str66 + @"\" + path))
            {
              File.Delete(str66 + @"\" + path);
            }
            File.WriteAllBytes(str66 + @"\" + path, buffer11);
            document4 = new XmlDocument();
            document4.XmlResolver = null;
            document4.Load(str66 + @"\" + path);
          }
          if (!str61.Contains("sys_") && dictionary3.ContainsKey(str63))
          {
            // As in the NoFanBenZJRA branch, the list total plus 预备金 must match the entered total
            // to within half a cent, except for XMType "2" and "3".
            if (str61.Equals("Ept_Tbzj") && ((this.TBContext.ProjectFileInfo.CurrentProject.XMType != "3") && (this.TBContext.ProjectFileInfo.CurrentProject.XMType != "2")))
            {
              double num36 = Convert.ToDouble(this.GetQDAttributeValue(str63, document4, dictionary3[str63])) + Convert.ToDouble(this.GetQDAttributeValue("预备金", document4, dictionary3["预备金"]));
              str59 = num36.ToString();
              double num37;
              if (!double.TryParse(str62, out num37) || (Math.Abs(num36 - num37) >= 0.005))
              {
                str60 = str60 + str63 + "与清单中的不一致\r\n";
                str60 = str60 + "清单：" + str59 + "\r\n标书信息确认：" + str62 + "\r\n";
              }
            }
            else
            {
              str59 = this.GetQDAttributeValue(str63, document4, dictionary3[str63]);
              if (str59 != str62)
              {
                str60 = str60 + str63 + "与清单中的不一致\r\n";
                str60 = str60 + "清单：" + str59 + "\r\n标书信息确认：" + str62 + "\r\n";
              }
            }
          }
        }
        if (!string.IsNullOrEmpty(str60))
        {
          MessageBox.Show(str60);
          return false;
        }
        return true;
      }
      // Regions and templates not handled above fall back to the base class check.
      return base.CompareTBBJ();
    }
  }
}
