namespace DaliCommunication
{
	/// <summary>
	/// Mode for creating an telegram to be send
	/// </summary>
	public enum TypeCmdMode
	{
		/// <summary>
		/// No settings
		/// </summary>
		None = 0,
		/// <summary>
		/// Command will be send twice
		/// </summary>
		Twice = 1,
		/// <summary>
		/// Reply of forward frame will be qever
		/// </summary>
		Query = 2,
		/// <summary>
		/// Command will be send twice with a query
		/// </summary>
		TwiceQuery = 8
	}
}
