/*
 * Holds five string properties for one list entry, including a picture name and a picture path;
 * nothing here loads, joins or checks those paths.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class PFDEntity
    {
        /// 
        /// 清单类型
        /// 
        public string PFDType { get; set; }

        /// 
        /// 清单名称
        /// 
        public string PFDName { get; set; }

        /// 
        /// 清单备注
        /// 
        public string PFDRemark { get; set; }

        /// 
        /// 清单图片名称
        /// 
        public string PFDMapUrl { get; set; }

        /// 
        /// 清单图片路径
        /// 
        public string PFDMapPath { get; set; }
    }
}
