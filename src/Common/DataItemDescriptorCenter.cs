/*
 * Declares an empty class whose parameterless constructor does nothing.
 */
namespace Common
{
	public class DataItemDescriptorCenter
	{
		
		public DataItemDescriptorCenter()
		{
		}
	}
}
