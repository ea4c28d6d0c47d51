/*
 * Supported user interface languages: English and German.
 */
namespace Common
{
    public enum TypeLanguage
	{
		eng,
		de
	}
}
