namespace Hisaab.Client.Common.Translation
{
    public interface ITranslationProvider
    {
        /// <summary>
        /// The text for the key in the current UI culture, or null when there is none.
        /// </summary>
        string Translate(string key);
    }
}
