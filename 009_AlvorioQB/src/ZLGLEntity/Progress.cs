/*
 * Holds a progress value and its message as a plain pair of read-write properties.
 */
using System;

namespace Alvorio.QB.ZLGLEntity
{
    public class Progress
    {
        private int _ProgressValue;
        private string _ProgressMsg;
        public int ProgressValue
        {
            get { return _ProgressValue; }
            set { _ProgressValue = value; }
        }
        public string ProgressMsg
        {
            get { return _ProgressMsg; }
            set { _ProgressMsg = value; }
        }
    }
}
