using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 运输方式Model
    /// </summary>
    [Serializable]
    public class TransportMode : ModelBase
    {
        /// <summary>
        /// 运输方式ID
        /// </summary>
        private string _Id;

        /// <summary>
        ///运输方式ID
        /// </summary>
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// 运输方式
        /// </summary>
        private string _Name;

        /// <summary>
        ///运输方式
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        
    }
}
