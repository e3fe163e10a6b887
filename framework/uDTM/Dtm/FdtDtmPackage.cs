using System.IO;

namespace uDTM.Core2
{
    /// <summary>
    /// The files a DTM ships with (its package).
    /// </summary>
    public interface IFdtDtmPackage
    {
        /// <summary>
        /// Opens a file of the package; null when the package has no such file.
        /// </summary>
        Stream GetFileStream(string fileName);
    }

    /// <summary>
    /// A DTM package kept as a folder.
    /// </summary>
    public class FdtDtmPackage : IFdtDtmPackage
    {
        private string _Folder;

        /// <summary>
        /// Creates the package of the given folder.
        /// </summary>
        public FdtDtmPackage(string folder)
        {
            _Folder = folder;
        }

        /// <summary>
        /// Opens the file of the package folder; null when the name is empty or no such file exists.
        /// </summary>
        public Stream GetFileStream(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            string path = _Folder + Path.DirectorySeparatorChar + fileName;
            return File.Exists(path) ? File.OpenRead(path) : null;
        }
    }
}
