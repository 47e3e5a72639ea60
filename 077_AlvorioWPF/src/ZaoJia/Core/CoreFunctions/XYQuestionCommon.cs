/*
 * Static question helpers take a string argument and return a flag, a list, a string or a detail
 * object, and none of them reads that argument. Each returns a fixed or freshly built value.
 * Picture, PersonQ and GetDianZan are plain property bags: each has private backing fields, no
 * logic and no shared state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
//故障反馈BriraLin.ZaoJiaZhengShu(21)端
using ZhengShuAPI;
//下载API
using BriraLin.GclZaojiaAPI;
using System.Windows;
using Microsoft.VisualBasic;
using System.IO.Compression;
using System.Web.Script.Serialization;
using System.Web;
using System.Xml.Serialization;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using BriraLin.GclZaojiaV2API;
using BriraLin.GclZaojiaV3API;
namespace Alvorio.WPF.ZaoJia.Core.CoreFunctions
{
    public class QuestionCommon
    {
        //添加审核问题
        public static bool Question_addquestion(string question, out string wrongtxt)
        {
            // issuccess is never set to true on either path, so callers always get false. wrongtxt
            // is assigned before the try because an out parameter must be set before any return.
            bool issuccess = false;
            string newxml = "";
            wrongtxt = "";
            returnmessage rm = new returnmessage();
            try
            {
                rm.Issuccess = issuccess;
                rm.Returnxml = newxml;
                rm.Wrongtxt = wrongtxt;
            }
            catch (Exception ex)
            {
                issuccess = false;
                newxml = "";
                // Only the exception path gives wrongtxt a non-empty value, which is the
                // exception's message.
                wrongtxt = ex.Message;
                rm.Issuccess = issuccess;
                rm.Returnxml = newxml;
                rm.Wrongtxt = wrongtxt;
            }
            return issuccess;
        }

        //问题奖励
        public static string Question_Jiangli(string question)
        {
            return null;
        }

        //点赞
        public static bool Question_givelike(string givelike)
        {
            return true;
        }

        //获取问题列表
        public static List<PersonQ> GetHandWriteList(string allquestion, out List<DianZanQ> DianZanlst)
        {
            // Both lists are created before the try so that the out parameter is assigned and the
            // catch has something to clear. On every path the caller gets two empty lists.
            DianZanlst = new List<DianZanQ>();
            List<PersonQ> personqlst = new List<PersonQ>();
            returnmessage rm = new returnmessage();
            try
            {
                rm.Dianzanlst = DianZanlst;
                rm.Personqlst = personqlst;
            }
            catch (Exception)
            {
                DianZanlst.Clear();
                personqlst.Clear();
                rm.Dianzanlst = DianZanlst;
                rm.Personqlst = personqlst;
            }
            return personqlst;
        }

        //获取单个问题详情
        public static Detail GetQuestionDetail(string qd)
        {
            // Always returns null, so callers must handle a null Detail.
            return null;
        }

        //解压缩(用于审核问题)
        public static string ConvertBack(string xml)
        {
            // Returns null whatever xml is passed.
            return null;
        }
    }


    public partial class Picture
    {
        private string filename;
        private string tupian;

        public string FileName { get => filename; set => filename = value; }
        public string TuPian { get => tupian; set => tupian = value; }
    }

    public class PersonQ
    {
        private string questionguid;
        private string title;
        /// <summary>
        /// This field is a value type, unlike its siblings, so an unset PersonQ reports
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime questiondate;
        private string answertype;
        private string questiontypename;

        public string QuestionGuid { get => questionguid; set => questionguid = value; }
        public string Title { get => title; set => title = value; }
        public DateTime QuestionDate { get => questiondate; set => questiondate = value; }
        public string AnswerType { get => answertype; set => answertype = value; }
        public string QuestionTypeName { get => questiontypename; set => questiontypename = value; }
    }

    public class GetDianZan
    {
        private string status;
        private string message;

        public string Status { get => status; set => status = value; }
        public string Message { get => message; set => message = value; }
    }
}
