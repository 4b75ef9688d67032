namespace LS
{
    /// <summary>Texts of the pages in the user's language.</summary>
    public static class Translations
    {
        public static string GetTranslation(string text)
        {
            return Tr.Do(text);
        }
    }
}
