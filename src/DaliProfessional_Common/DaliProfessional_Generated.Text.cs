using System.Globalization;

namespace DaliProfessional_Common
{
    public partial class DaliProfessional_Generated
    {
        /// <summary>
        /// The text table "DaliProfessional.Resource.Dali_Text" (Resource/Dali_Text.resx).
        /// </summary>
        private static readonly System.Resources.ResourceManager textTable =
            new System.Resources.ResourceManager("DaliProfessional.Resource.Dali_Text", typeof(DaliProfessional_Generated).Assembly);

        /// <summary>
        /// returns a text, depending on the actual culture; an id with no text returns the id itself
        /// </summary>
        /// <param name="id">id of the text</param>
        /// <param name="ci"></param>
        /// <returns>localized text</returns>
        public static string GetString(string id, CultureInfo ci)
        {
            return textTable.GetString(id, ci) ?? id;
        }
    }
}
