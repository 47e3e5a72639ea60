/*
 * Class-level attribute that holds one check tag; AllowMultiple lets a single class carry several
 * tags.
 */
using System;

namespace TorveRex.Bizlogic
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CheckBSAttribute : Attribute
    {
        private string _checkTag;


        /// <summary>
        /// The tag is stored as given, and null is accepted.
        /// </summary>
        public CheckBSAttribute(string CheckTag)
        {
            this._checkTag = CheckTag;
        }

        public string CheckTag { get => this._checkTag; set => this._checkTag = value; }
    }
}
