/*
 * Returns the text with every occurrence of the given character removed.
 */
namespace ControlCompany.Core.Extentions
{
    public static class StringExtentions
    {
        public static string RemoveChar(this string text, char character)
        {
            return text.Replace(character.ToString(), string.Empty);
        }
    }
}
