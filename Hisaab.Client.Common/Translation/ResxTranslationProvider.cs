using System.Reflection;
using System.Resources;

namespace Hisaab.Client.Common.Translation
{
    /// <summary>
    /// Translates from the string resources (.resx) of an assembly, by their base name.
    /// </summary>
    public class ResxTranslationProvider : ITranslationProvider
    {
        private readonly ResourceManager _resourceManager;

        public ResxTranslationProvider(string baseName, Assembly assembly)
        {
            _resourceManager = new ResourceManager(baseName, assembly);
        }

        public string Translate(string key)
        {
            return _resourceManager.GetString(key);
        }
    }
}
