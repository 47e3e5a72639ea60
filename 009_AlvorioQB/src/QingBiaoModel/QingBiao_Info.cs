/*
 * Holds five descriptive strings (IP, area name, OS version, software version, MAC) together with
 * a list of QingBiaoInfo records and a separately held current record. Every property reads and
 * writes its backing field directly, with no checks or conversions, so values come back exactly as
 * callers set them. The constructor gives the list an empty instance. The current record starts
 * null and is never linked to the list by this class.
 */
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 青标相关信息类，存放青标的数据信息
    /// </summary>
    public class QingBiao_Info
    {

        /// <summary>
        /// IP
        /// </summary>
        private string ipField;

        /// <summary>
        /// IP地址
        /// </summary>
        private string ipAreaNameField;

        /// <summary>
        /// 操作系统
        /// </summary>
        private string osVersionField;

        /// <summary>
        /// 运行软件版本
        /// </summary>
        private string softwareVersionField;

        /// <summary>
        /// MAC
        /// </summary>
        private string macField;

        /// <summary>
        /// 青标
        /// </summary>
        private List<QingBiaoInfo> listQingBiaoInfoField;

        /// <summary>
        /// 当前青标
        /// </summary>
        private QingBiaoInfo curQBInfoField;

        /// <summary>
        /// 构造方法
        /// </summary>
        public QingBiao_Info()
        {
            // Starting with an empty list lets callers Add to listQingBiaoInfo right after
            // construction without a null check. Assigning the property later replaces this
            // instance, and assigning null brings the null case back.
            this.listQingBiaoInfo = new List<QingBiaoInfo>();
        }

        /// <summary>
        /// IP
        /// </summary>
        public string IP
        {
            get
            {
                return this.ipField;
            }
            set
            {
                // Stored as given: no format check is made, so any string or null is accepted.
                this.ipField = value;
            }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IPAreaName
        {
            get
            {
                return this.ipAreaNameField;
            }
            set
            {
                this.ipAreaNameField = value;
            }
        }

        /// <summary>
        /// 操作系统
        /// </summary>
        public string OSVersion
        {
            get
            {
                return this.osVersionField;
            }
            set
            {
                this.osVersionField = value;
            }
        }

        /// <summary>
        /// 运行软件版本
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                return this.softwareVersionField;
            }
            set
            {
                this.softwareVersionField = value;
            }
        }

        /// <summary>
        /// MAC
        /// </summary>
        public string Mac
        {
            get
            {
                return this.macField;
            }
            set
            {
                this.macField = value;
            }
        }

        /// <summary>
        /// 青标
        /// </summary>
        public List<QingBiaoInfo> listQingBiaoInfo
        {
            get
            {
                // Returns the live list, not a copy, so adding or removing through the result
                // changes this object's state for every holder of the reference.
                return this.listQingBiaoInfoField;
            }
            set
            {
                this.listQingBiaoInfoField = value;
            }
        }

        /// <summary>
        /// 当前青标
        /// </summary>
        public QingBiaoInfo CurQBInfo
        {
            get
            {
                return this.curQBInfoField;
            }
            set
            {
                // No check ties this value to listQingBiaoInfo. A record can be current without
                // being in the list, and clearing or replacing the list leaves it set.
                this.curQBInfoField = value;
            }
        }
    }
}
