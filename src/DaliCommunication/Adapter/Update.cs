namespace DaliCommunication.Adapter
{
	/// <summary>
	/// Command byte of an Updater frame. Data frames are [Data][offset u32][length u16][bytes] and
	/// come back echoed; Checksum [sum u32][size u32] is answered by Checksum [1 = ok]; Update
	/// makes the controller write the image and reset; Error answers a refused frame.
	/// </summary>
	public enum Update : byte
	{
		Information,
		Data,
		Checksum,
		Error,
		QueryInformation,
		QueryData,
		Update
	}
}
