namespace Hisaab.Common.Wrappers
{
    using System.IO;

    /// <summary>
    /// The file operations the data manager needs, behind an interface so they can be replaced.
    /// </summary>
    public interface IFileWrapper
    {
        bool Exists(string path);

        void Delete(string path);

        Stream OpenWrite(string path);

        Stream OpenRead(string path);
    }
}
