namespace Hisaab.Client.Common.Translation
{
    /// <summary>
    /// Holds the program's translation provider, set once at start-up.
    /// </summary>
    public class TranslationManager
    {
        private TranslationManager()
        {
        }

        public static TranslationManager Instance { get; } = new TranslationManager();

        public ITranslationProvider TranslationProvider { get; set; }
    }
}
