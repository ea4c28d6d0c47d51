namespace Common
{
	/// <summary>
	/// Zusammenfassung für ValidOperatingTime.
	/// </summary>
	public class ValidOperatingTime
	{
		/// <summary>
		/// Holds no data and has no members beyond this constructor.
		/// </summary>
		public ValidOperatingTime()
		{
		}
	}
}
