namespace Hisaab.Client.Common.Translation
{
    /// <summary>
    /// Holds the program's translation provider, set once at start-up.
    /// </summary>
    public class TranslationManager
    {
        private static readonly TranslationManager SharedInstance = new TranslationManager();

        private TranslationManager()
        {
        }

        public static TranslationManager Instance
        {
            get { return SharedInstance; }
        }

        public ITranslationProvider TranslationProvider { get; set; }
    }
}
