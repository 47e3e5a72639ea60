/*
 * Holds the data for one query record, with its attachments. A Detail carries a version, a
 * category, a title, the question text, the reply text and the reply time, all as plain strings.
 * It also holds two public attachment lists, one for question attachments and one for reply
 * attachments, and each attachment keeps a name and a URL. Nothing here checks or fills in the
 * values. The lists are public fields with no initializer, so they stay null until a caller
 * assigns them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace Alvorio.WPF.ZaoJia.Core.CoreFunctions
{
    /// <summary>
    /// 质疑资料信息

    /// </summary>
    public class Detail
    {
        /// <summary>
        /// 版本
        /// </summary>
        private string version;
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        /// <summary>
        /// 质疑类别：技术质疑，商务质疑
        /// </summary>
        private string questionTp;
        /// <summary>
        /// The category is free text. The field comment names technical and commercial queries, but
        /// nothing here limits the value to those.
        /// </summary>
        public string QuestionTp
        {
            get
            {
                return questionTp;
            }
            set
            {
                questionTp = value;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        private string title;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        //回复内容
        private string answerCont;
        /// <summary>
        /// The reply text is stored as given and is independent of QuestionCont; nothing links or
        /// checks the two.
        /// </summary>
        public string AnswerCont
        {
            get
            {
                return answerCont;
            }
            set
            {
                answerCont = value;
            }
        }

        //提出疑问
        private string questionCont;
        public string QuestionCont
        {
            get
            {
                return questionCont;
            }
            set
            {
                questionCont = value;
            }
        }

        //回复时间
        private string answerDate;
        /// <summary>
        /// The reply time is a string, so no date format is parsed or enforced here.
        /// </summary>
        public string AnswerDate
        {
            get
            {
                return answerDate;
            }
            set
            {
                answerDate = value;
            }
        }

        //提问附件信息
        public List<QuestionAttach> listQAttach;

        //回复附件信息
        public List<AnswerAttach> listAAttach;

    }

    /* 
     * 质疑信息附件信息
     */
    public class QuestionAttach
    {
        /// <summary>
        /// 附件名称
        /// </summary>
        private string attachName;
        public string AttachName
        {
            get
            {
                return attachName;
            }
            set
            {
                attachName = value;
            }
        }

        /// <summary>
        /// 附件URL
        /// </summary>
        private string attachUrl;
        /// <summary>
        /// This is a plain string; nothing here checks that it is a well-formed URL or tries to
        /// resolve it.
        /// </summary>
        public string AttachUrl
        {
            get
            {
                return attachUrl;
            }
            set
            {
                attachUrl = value;
            }
        }
    }

    /* 
     * 质疑回复信息附件信息
     */
    public class AnswerAttach
    {
        /// <summary>
        /// 附件名称
        /// </summary>
        private string attachName;
        public string AttachName
        {
            get
            {
                return attachName;
            }
            set
            {
                attachName = value;
            }
        }

        /// <summary>
        /// 附件URL
        /// </summary>
        private string attachUrl;
        /// <summary>
        /// AnswerAttach has the same shape as QuestionAttach but is a separate type, so the two
        /// lists in Detail cannot hold each other's items.
        /// </summary>
        public string AttachUrl
        {
            get
            {
                return attachUrl;
            }
            set
            {
                attachUrl = value;
            }
        }
    }
}
