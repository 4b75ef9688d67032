using LS.Enums;
using LS.Models;

namespace LS.Controllers
{
    /// <summary>The languages of the web console's texts.</summary>
    public static class TranslationController
    {
        /// <summary>The language that texts are written in first (English); the others are their translations.</summary>
        public static LanguageModel GetDefaultLanguage()
        {
            return new LanguageModel { Id = (int)Language.English, Name = Language.English.ToString(), Enabled = true };
        }
    }
}
