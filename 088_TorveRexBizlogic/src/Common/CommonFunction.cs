/*
 * Declares plain data holders whose properties are all settable strings, plus exception types that
 * only pass a message to Exception, so callers tell failures apart by type alone.
 */
using System;

namespace TorveRex.Bizlogic.Common {
	public class OuterInfo {
		public string logType { get; set; }
		public string BDNo { get; set; }
		public string logInfo { get; set; }
	}

	public class LogInfo {
		public string BDNo { get; set; }
		public string BDName { get; set; }
		public string OperateTime { get; set; }
		public string OperateResult { get; set; }
		public string ErrorMsg { get; set; }
		/// <summary>
		/// Holds text, not an instance of the CBInfo class declared below.
		/// </summary>
		public string CBInfo { get; set; }
	}

	public class CBInfo {
		public string Key { get; set; }
		public string Value { get; set; }

	}

	public class NorvoBexException : Exception {
		public NorvoBexException(string message) : base(message) { }
	}

	/// <summary>
	/// None of these four takes an inner exception, so only the message text travels with them.
	/// </summary>
	public class AlvorioLackTechFileException : Exception {
		public AlvorioLackTechFileException(string message) : base(message) { }
	}
	public class AlvorioLinkTechBookmarkException : Exception {
		public AlvorioLinkTechBookmarkException(string message) : base(message) { }
	}
	public class AlvorioMergePDFException : Exception {
		public AlvorioMergePDFException(string message) : base(message) { }
	}
	public class AlvorioDBException : Exception {
		public AlvorioDBException(string message) : base(message) { }
	}
}
