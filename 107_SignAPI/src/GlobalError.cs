/*
 * Holds one process-wide error number and message in static fields, which methods set on failure
 * and callers read afterwards.
 */
using System;

namespace SignAPI
{
    class GlobalError
    {
        private static string errorMsg;
        private static int errorNo;

        public static void ClearError()
        {
            errorMsg = null;
            errorNo = 0;
        }

        public static void SetError(ErrorInfo errorInfo)
        {
            // Only the first error is kept: an ErrorInfo is recorded only while no message is set,
            // so clear before each operation to see its own failure.
            if (String.Compare(errorMsg, "") == 0 || errorMsg == null)
            {
                errorNo = errorInfo.ErrorNo;
                errorMsg = errorInfo.ErrorMsg;
            }
        }

        /// <summary>
        /// Unlike the ErrorInfo overload, this overwrites any pending error.
        /// </summary>
        public static void SetError(int errorNo, string errorMsg)
        {
            GlobalError.errorNo = errorNo;
            GlobalError.errorMsg = errorMsg;
        }

        public static void SetError(string errorMsg)
        {
            if (errorMsg == null)
            {
                ClearError();
            }
            else
            {
                SetError(-1, errorMsg);
            }
        }

        public static string GetErrorMsg()
        {
            return errorMsg;
        }

        public static int GetErrorNo()
        {
            return errorNo;
        }
    }
}
