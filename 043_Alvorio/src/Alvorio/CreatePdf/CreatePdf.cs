/*
 * Holds state shared across parts of this partial class: a logger, data objects, a row limit,
 * float getters over PositionInfo looked up by string key, and a native string call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DataBaseInterFace;
using DataBaseInterFace.DBComen;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf.Helper;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {

        private ClassLog logger;      //日志相关的，一开始就要生成，用来打印日志

        private DataCommon dataCommon;

        private Dwgc dataModel;

        private int maxRowsPerPage;
        /// <summary>
        /// Each entry returns one float read from a PositionInfo.
        /// </summary>
        Dictionary<string, Func<PositionInfo, float>> columnGetters;

        /// <summary>
        /// Marshals the string to native code and returns a raw pointer.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
    }
}
