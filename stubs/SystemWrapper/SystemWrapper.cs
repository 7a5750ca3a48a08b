// Small working replacement of SystemWrapper (SystemInterface / SystemWrapper namespaces), which is
// not served here: thin wrappers over System.IO and System.Diagnostics, called members only.
using System;
using System.IO;

namespace SystemInterface.IO
{
    public interface IFile
    {
        bool Exists(string path);
        void Copy(string sourceFileName, string destFileName, bool overwrite);
    }

    public interface IDirectory
    {
        bool Exists(string path);
        string[] GetFiles(string path);
        string[] GetFiles(string path, string searchPattern);
        string[] GetDirectories(string path);
        void CreateDirectory(string path);
    }
}

namespace SystemWrapper.IO
{
    using SystemInterface.IO;

    public class FileWrap : IFile
    {
        public bool Exists(string path) => File.Exists(path);
        public void Copy(string sourceFileName, string destFileName, bool overwrite) => File.Copy(sourceFileName, destFileName, overwrite);
    }

    public class DirectoryWrap : IDirectory
    {
        public bool Exists(string path) => Directory.Exists(path);
        public string[] GetFiles(string path) => Directory.GetFiles(path);
        public string[] GetFiles(string path, string searchPattern) => Directory.GetFiles(path, searchPattern);
        public string[] GetDirectories(string path) => Directory.GetDirectories(path);
        public void CreateDirectory(string path) => Directory.CreateDirectory(path);
    }
}
