/*
 * Byte states; Color_1 starts at 11, so Color_9 is 19.
 */
namespace Common
{
	public enum TypeStringObjcetState : byte
	{
		Nothing,
		Invalid,
		Valid,
		Color_1 = 11,
		Color_2, 
		Color_3, 
		Color_4,
		Color_5,
		Color_6,
		Color_7,
		Color_8,
		Color_9 
	}
}
