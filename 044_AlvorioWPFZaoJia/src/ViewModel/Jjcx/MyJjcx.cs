/*
 * Describes one named entry with its Qfid, ZyID, a Remark and a list of CostQuery items, plus
 * selection and default flags. Properties are plain field wrappers with no validation.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.ViewModel.Jjcx
{
    public class MyJjcx:ModelBase
    {
        int Qfid_;

        public int Qfid
        {
            get { return Qfid_; }
            set { Qfid_ = value; }
        }

        string Name_;

        public string Name
        {
            get { return Name_; }
            set { Name_ = value; }
        }

        int ZyID_;

        public int ZyID
        {
            get { return ZyID_; }
            set { ZyID_ = value; }
        }

        /// <summary>
        /// IsDefault and IsNotContain begin true, unlike the other flags and numbers, which start
        /// at false or 0.
        /// </summary>
        bool IsDefault_=true;

        public bool IsDefault
        {
            get { return IsDefault_; }
            set { IsDefault_ = value; }
        }

        /// <summary>
        /// The list is not created here, so JjcxItems is null until a caller assigns one; add items
        /// to it only after that.
        /// </summary>
        List<CostQuery> JjcxItems_;

        public List<CostQuery> JjcxItems
        {
            get { return JjcxItems_; }
            set { JjcxItems_ = value; }
        }

        bool IsSel_;

        public bool IsSel
        {
            get { return IsSel_; }
            set { IsSel_ = value; }
        }

        bool IsNotContain_=true;

        public bool IsNotContain
        {
            get { return IsNotContain_; }
            set { IsNotContain_ = value; }
        }

        string Remark_;

        public string Remark
        {
            get { return Remark_; }
            set { Remark_ = value; }
        }
    }
}
