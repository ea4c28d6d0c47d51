/*
 * Two-way answer, Continue or Cancel, returned by step callbacks.
 */
namespace Common
{
	public enum ResultType
	{
		Continue,
		Cancel
	}

}
