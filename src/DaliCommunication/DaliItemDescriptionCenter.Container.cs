/*
 * Provides one static Element, shared by all instances, as the description container.
 */
using Common;

namespace DaliCommunication
{
  public partial class DaliItemDescriptionCenter
  {
    public DaliItemDescriptionCenter()
		{
		}

		public static Element daliItemDescriptionContainer = new Element();



  }
}
