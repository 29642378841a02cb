namespace Hisaab.Client.Common.Translation
{
    /// <summary>
    /// Holds the program's translation provider, set once at start-up.
    /// </summary>
    public class TranslationManager
    {
        private static readonly TranslationManager TheInstance = new TranslationManager();

        private TranslationManager()
        {
        }

        public static TranslationManager Instance
        {
            get { return TheInstance; }
        }

        public ITranslationProvider TranslationProvider { get; set; }
    }
}
