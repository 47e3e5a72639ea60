/*
 * Holds one node's settings as plain mutable state: a source table, three string-keyed
 * dictionaries, a name, a sequence number and a move-to-child flag, with no logic linking them.
 */
using System.Collections.Generic;
using System.Data;

namespace Alvorio.Import
{
	public class RelationShipNode
	{
		private DataTable dtSource;
		private Dictionary<string, string> dicStaticFields;
		private Dictionary<string, string> dicQueryFields;
		private Dictionary<string, bool> dicNumField;
		private string nodeName;
		private int sequenceNumber;
		public bool IsMoveToChild;
		/// <summary>
		/// Accessors store and return the caller's references without copying, so edits to a
		/// returned table or dictionary change this node's state.
		/// </summary>
		public DataTable DtSource
		{
			get
			{
				return dtSource;
			}
			set
			{
				dtSource = value;
			}
		}
		public Dictionary<string, string> DicStaticFields
		{
			get
			{
				return dicStaticFields;
			}
			set
			{
				dicStaticFields = value;
			}
		}
		public Dictionary<string, string> DicQueryFields
		{
			get
			{
				return dicQueryFields;
			}
			set
			{
				dicQueryFields = value;
			}
		}
		public Dictionary<string, bool> DicNumField
		{
			get
			{
				return dicNumField;
			}
			set
			{
				dicNumField = value;
			}
		}
		public string NodeName
		{
			get
			{
				return nodeName;
			}
			set
			{
				nodeName = value;
			}
		}
		public int SequenceNumber
		{
			get
			{
				return sequenceNumber;
			}
			set
			{
				sequenceNumber = value;
			}
		}
		/// <summary>
		/// New nodes start with IsMoveToChild true, while the other fields stay null or zero until
		/// assigned.
		/// </summary>
		public RelationShipNode()
		{
			IsMoveToChild = true;
		}
	}
}
