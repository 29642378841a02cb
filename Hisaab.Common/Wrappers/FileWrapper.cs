/*
 * Forwards each IFileWrapper call to the matching static System.IO.File method; any exception that
 * File throws reaches the caller.
 */
namespace Hisaab.Common.Wrappers
{
    using System.IO;

    /// <summary>
    /// IFileWrapper over System.IO.File.
    /// </summary>
    public class FileWrapper : IFileWrapper
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public void Delete(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// File.OpenWrite creates a missing file but does not truncate an existing one.
        /// </summary>
        public Stream OpenWrite(string path)
        {
            return File.OpenWrite(path);
        }

        public Stream OpenRead(string path)
        {
            return File.OpenRead(path);
        }
    }
}
