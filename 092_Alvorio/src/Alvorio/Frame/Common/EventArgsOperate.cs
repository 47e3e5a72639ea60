/*
 * Declares two nested EventArgs types that carry details of an attached file between the code that
 * raises an event and its handlers. Both are plain property bags whose setters store any value
 * without checks, including null strings or negative sizes. One also passes through the CuteWebUI
 * upload control's own argument object.
 */
using CuteWebUI;
using System;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// EventArgsOperate 的摘要说明。
    /// </summary>
    public class EventArgsOperate
    {
        /// <summary>
        /// ContentType and DocumentType start as null, unlike the three name, path and guid
        /// strings, which start empty. Readers must therefore handle null for those two until they
        /// are set.
        /// </summary>
        public class CustomeEventArgs : EventArgs
        {
            private string m_sFileName = "";
            private string m_sFilePath = "";
            private string m_sAttachGuid = "";
            private bool m_bIsSaveToDB = false;
            private string m_sContentType = null;
            private string m_DocumentType = null;
            private int m_iFileSize = 0;

            /// <summary>
            /// 构造器
            /// </summary>
            public CustomeEventArgs()
            {
                // Repeats what the field initializers already do, so FileName, FilePath and
                // AttachGuid are empty, not null, until a setter assigns otherwise.
                m_sFileName = "";
                m_sFilePath = "";
                m_sAttachGuid = "";
            }

            /// <summary>
            /// 设置或获得文件名
            /// </summary>
            public string FileName
            {
                get
                {
                    return m_sFileName;
                }
                set
                {
                    m_sFileName = value;
                }
            }


            /// <summary>
            /// 设置或获得文件路径
            /// </summary>
            public string FilePath
            {
                get
                {
                    return m_sFilePath;
                }
                set
                {
                    m_sFilePath = value;
                }
            }


            /// <summary>
            /// 唯一码
            /// </summary>
            public string AttachGuid
            {
                get
                {
                    return m_sAttachGuid;
                }
                set
                {
                    m_sAttachGuid = value;
                }
            }

            /// <summary>
            /// Starts false; the class attaches no behaviour to it, and only code that reads it
            /// gives it effect.
            /// </summary>
            public bool IsSaveToDB
            {
                get
                {
                    return m_bIsSaveToDB;
                }
                set
                {
                    m_bIsSaveToDB = value;
                }
            }

            public string ContentType
            {
                get
                {
                    return m_sContentType;
                }
                set
                {
                    m_sContentType = value;
                }
            }

            public string DocumentType
            {
                get
                {
                    return m_DocumentType;
                }
                set
                {
                    m_DocumentType = value;
                }
            }

            /// <summary>
            /// An int, so it can hold at most 2,147,483,647, and nothing rejects a negative value.
            /// The class does not fix the unit.
            /// </summary>
            public int FileSize
            {
                get
                {
                    return m_iFileSize;
                }
                set
                {
                    m_iFileSize = value;
                }
            }
        }

        /// <summary>
        /// Holds fewer file details than CustomeEventArgs (no path, content type, document type or
        /// save flag). It adds CuteArgs, which carries the upload control's argument object
        /// unchanged.
        /// </summary>
        public class AttachEventArgs : EventArgs
        {
            private string m_sFileName = "";
            private string m_sAttachGuid = "";
            private int m_iFileSize = 0;
            /// <summary>
            /// Has no initializer and is not set in the constructor, so CuteArgs is null until
            /// assigned.
            /// </summary>
            private UploaderEventArgs m_objCuteArgs;

            /// <summary>
            /// 构造器
            /// </summary>
            public AttachEventArgs()
            {
                // Same values as the field initializers, so removing these lines would not change
                // the starting state.
                m_sFileName = "";
                m_sAttachGuid = "";
                m_iFileSize = 0;
            }

            /// <summary>
            /// 设置或获得文件名
            /// </summary>
            public string FileName
            {
                get
                {
                    return m_sFileName;
                }
                set
                {
                    m_sFileName = value;
                }
            }

            /// <summary>
            /// 唯一码
            /// </summary>
            public string AttachGuid
            {
                get
                {
                    return m_sAttachGuid;
                }
                set
                {
                    m_sAttachGuid = value;
                }
            }

            /// <summary>
            /// 文件大小
            /// </summary>
            public int FileSize
            {
                get
                {
                    return m_iFileSize;
                }
                set
                {
                    m_iFileSize = value;
                }
            }


            /// <summary>
            /// Returns exactly the reference last assigned; it is neither copied nor checked.
            /// </summary>
            public UploaderEventArgs CuteArgs
            {
                get
                {
                    return m_objCuteArgs;
                }
                set
                {
                    m_objCuteArgs = value;
                }
            }
        }
    }
}
