namespace Alvorio.FuZhu.PingBiao.Core.DB.DBCommon
{
	public enum DBCmdType
	{
		/// <summary>
		/// Select命令
		/// </summary>
		Select,
		/// <summary>
		/// Insert命令
		/// </summary>
		Insert,
		/// <summary>
		/// Update命令
		/// </summary>
		Update,
		/// <summary>
		/// Delete命令
		/// </summary>
		Delete
	}
	/// <summary>
	/// Values are implicit, SqlClient 0 through Sqlite 3; reordering renumbers them.
	/// </summary>
	public enum ProviderType
	{
		SqlClient,
		OracleClient,
		Access2007,
		Sqlite
	}
}
