// Stand-in for the editing engine's asset library: its folders and assets are kept in Library.json
// in the editor's folder, copied assets in the Library folder beside it; .libzip archives are zips
// of the assets, a folder of the library being a folder of the archive.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using WPFCommonFiles.Interfaces;
using Newtonsoft.Json;
using WPFCommonFiles.Helpers;

namespace WPFCommonFiles.DataTypes
{
    /// <summary>
    /// The engine's AssetLibraryGate: the library's folders and assets, each change told
    /// through UpdateAsset. An imported file is copied into the library when the engine's
    /// CopyAssetsToLibrary setting says so, and linked where it lies otherwise; a file that does
    /// not exist is not added.
    /// </summary>
    public class AssetLibraryGateStandIn : IAssetLibraryGate
    {
        internal static readonly AssetLibraryGateStandIn Instance = new AssetLibraryGateStandIn();

        private const string FileName = "Library.json", LibzipFilter = "Library (*.libzip)|*.libzip";

        /// <summary>
        /// What the library file holds: folders at the root, and assets at the root
        /// (an empty Folder) or in a folder.
        /// </summary>
        internal class LibraryFile
        {
            public List<string> Folders = new List<string>();
            public List<Asset> Assets = new List<Asset>();
        }

        /// <summary>
        /// An asset: the path the library knows it by, its name, its folder and its copy
        /// in the library, when it has one.
        /// </summary>
        internal class Asset
        {
            public string Path, Name, Folder = string.Empty, Copy;

            [JsonIgnore]
            public string File => Copy ?? Path;
        }

        private readonly LibraryFile _library = EngineFolders.ReadJson<LibraryFile>(FileName);

        /// <summary>
        /// Whether imported files are copied into the library; the engine's setting.
        /// </summary>
        internal Func<bool> CopyAssets = () => true;

        public event EventHandler<LibraryAssetEventArgs> UpdateAsset;

        public void BeginLoadLibrary()
        {
            _library.Folders.ForEach(folder => RaiseFolder(BinItemUpdateType.Add, folder, null, false));
            _library.Assets.ForEach(asset => RaiseAsset(BinItemUpdateType.Add, asset));
        }

        public void AddMediaToFolder(List<string> filePaths, string folderName)
        {
            foreach (var path in filePaths.Where(File.Exists))
            {
                var copy = CopyAssets() ? CopyIntoLibrary(path, Path.GetFileName(path)) : null;
                if (copy == null && Find(path) != null)
                    continue;
                AddAsset(new Asset { Path = copy ?? path, Copy = copy, Name = Path.GetFileNameWithoutExtension(path), Folder = _library.Folders.Contains(folderName) ? folderName : string.Empty });
            }
        }

        /// <summary>
        /// A folder the user makes opens for its name to be typed.
        /// </summary>
        public void CreateFolder(string folderName) => AddFolder(folderName, true);

        /// <summary>
        /// A folder keeps its assets under its new name; an asset keeps its path.
        /// </summary>
        public void RenameAsset(string path, string oldDisplayName, string newDisplayName, bool isFolder)
        {
            if (isFolder)
            {
                var index = _library.Folders.IndexOf(oldDisplayName);
                if (index < 0)
                    return;
                _library.Folders[index] = newDisplayName;
                _library.Assets.Where(asset => asset.Folder == oldDisplayName).ToList().ForEach(asset => asset.Folder = newDisplayName);
                Save();
                RaiseFolder(BinItemUpdateType.Rename, newDisplayName, oldDisplayName, false);
                return;
            }
            var renamed = Find(path);
            if (renamed == null)
                return;
            renamed.Name = newDisplayName;
            Save();
            RaiseAsset(BinItemUpdateType.Rename, renamed);
        }

        public void MoveAssetsToFolder(List<string> filePaths, string folderName)
        {
            foreach (var asset in filePaths.Select(Find).Where(asset => asset != null))
            {
                asset.Folder = folderName ?? string.Empty;
                RaiseAsset(BinItemUpdateType.AssetMove, asset);
            }
            Save();
        }

        /// <summary>
        /// Removes the assets, with their copies in the library, and the folders.
        /// </summary>
        public void RemoveAssetsFromLibrary(List<string> filePaths, List<string> folderNames)
        {
            foreach (var asset in filePaths.Select(Find).Where(asset => asset != null).ToList())
            {
                _library.Assets.Remove(asset);
                if (asset.Copy != null)
                    File.Delete(asset.Copy);
                RaiseAsset(BinItemUpdateType.Remove, asset);
            }
            foreach (var folder in folderNames.Where(_library.Folders.Remove).ToList())
                RaiseFolder(BinItemUpdateType.Remove, folder, null, false);
            Save();
        }

        public void AddAssetsToTimeline(List<string> filePaths)
            => MediaBinGateStandIn.Instance.AddMediaToTimeline(filePaths.Select(path => Find(path)?.File ?? path).ToList());

        /// <summary>
        /// A linked asset gets its copy in the library and keeps its path.
        /// </summary>
        public void CopyAssetToLibrary(string assetFullPath)
        {
            var asset = Find(assetFullPath);
            if (asset == null || asset.Copy != null || !File.Exists(asset.Path))
                return;
            asset.Copy = CopyIntoLibrary(asset.Path, Path.GetFileName(asset.Path));
            Save();
            RaiseAsset(BinItemUpdateType.UpdateCopyToLibrary, asset);
        }

        /// <summary>
        /// Writes the assets to a .libzip the user names, each in its folder.
        /// </summary>
        public void ExportAssetsToLibzip(List<string> filePaths)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = LibzipFilter, DefaultExt = ".libzip" };
            if (dialog.ShowDialog() != true)
                return;
            Refuse(() =>
            {
                File.Delete(dialog.FileName);
                using (var zip = ZipFile.Open(dialog.FileName, ZipArchiveMode.Create))
                {
                    foreach (var asset in filePaths.Select(Find).Where(asset => asset != null))
                        zip.CreateEntryFromFile(asset.File, Path.Combine(asset.Folder, asset.Name + Path.GetExtension(asset.File)).Replace('\\', '/'));
                }
            }, $"The library cannot be exported to {dialog.FileName}");
        }

        /// <summary>
        /// Copies the assets of a .libzip into the library, into the folders the archive
        /// holds them in; an empty path asks for the archive.
        /// </summary>
        public void ImportAssetsFromLibzip(string libzipPath)
        {
            if (string.IsNullOrEmpty(libzipPath))
            {
                var dialog = new Microsoft.Win32.OpenFileDialog { Filter = LibzipFilter };
                if (dialog.ShowDialog() != true)
                    return;
                libzipPath = dialog.FileName;
            }
            Refuse(() =>
            {
                using (var zip = ZipFile.OpenRead(libzipPath))
                {
                    foreach (var entry in zip.Entries.Where(entry => entry.Name.Length > 0))
                    {
                        var folder = Path.GetDirectoryName(entry.FullName) ?? string.Empty;
                        if (folder.Length > 0)
                            AddFolder(folder, false);
                        var copy = CopyIntoLibrary(null, entry.Name);
                        entry.ExtractToFile(copy);
                        AddAsset(new Asset { Path = copy, Copy = copy, Name = Path.GetFileNameWithoutExtension(entry.Name), Folder = folder });
                    }
                }
            }, $"The library archive {libzipPath} cannot be imported");
        }

        private Asset Find(string path) => _library.Assets.FirstOrDefault(asset => string.Equals(asset.Path, path, StringComparison.OrdinalIgnoreCase));

        private void AddFolder(string folderName, bool startRenaming)
        {
            if (_library.Folders.Contains(folderName))
                return;
            _library.Folders.Add(folderName);
            Save();
            RaiseFolder(BinItemUpdateType.Add, folderName, null, startRenaming);
        }

        private void AddAsset(Asset asset)
        {
            _library.Assets.Add(asset);
            Save();
            RaiseAsset(BinItemUpdateType.Add, asset);
        }

        /// <summary>
        /// A free name in the library's folder for a copy of the file (or for an archive's entry when source is null).
        /// </summary>
        private static string CopyIntoLibrary(string source, string name)
        {
            var copy = Path.Combine(EngineFolders.Get("Library"), name);
            for (var i = 2; File.Exists(copy); i++)
                copy = Path.Combine(EngineFolders.Get("Library"), $"{Path.GetFileNameWithoutExtension(name)} ({i}){Path.GetExtension(name)}");
            if (source != null)
                File.Copy(source, copy);
            return copy;
        }

        /// <summary>
        /// Runs a file operation; one that fails is told to the user and leaves the library as it got.
        /// </summary>
        private static void Refuse(Action operation, string message)
        {
            try
            {
                operation();
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                System.Windows.MessageBox.Show($"{message}: {e.Message}", string.Empty, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private void Save() => EngineFolders.WriteJson(FileName, _library);

        private void RaiseAsset(BinItemUpdateType updateType, Asset asset)
        {
            var file = new FileInfo(asset.File);
            var size = file.Exists ? file.Length + " B" : string.Empty;
            UpdateAsset?.Invoke(this, new LibraryAssetEventArgs
            {
                UpdateType = updateType, Path = asset.Path, DisplayName = asset.Name, ParentFolder = asset.Folder,
                ItemType = (int)asset.File.MediaKind(), IsOnline = file.Exists, IsCopied = asset.Copy != null,
                StrSize = size, Properties = file.FullName + Environment.NewLine + size + Environment.NewLine
            });
        }

        private void RaiseFolder(BinItemUpdateType updateType, string name, string oldName, bool startRenaming)
            => UpdateAsset?.Invoke(this, new LibraryAssetEventArgs { UpdateType = updateType, IsFolder = true, Path = string.Empty, DisplayName = name, OldDisplayName = oldName, StartRenaming = startRenaming });
    }
}
