namespace LS.Models
{
    /// <summary>A language the web console is shown in, as the translations cache holds it under the language's id.</summary>
    public class LanguageModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
        /// <summary>The language's code (tsysLanguages.Code, such as en).</summary>
        public string Code { get; set; }
        /// <summary>The language's name in English, as the web console's languages (<see cref="Enums.Language"/>) name it.</summary>
        public string EnglishName
        {
            get { return System.Enum.IsDefined(typeof(Enums.Language), Id) ? ((Enums.Language)Id).ToString() : Name; }
        }
    }
}
