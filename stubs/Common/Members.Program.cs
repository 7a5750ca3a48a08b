// Stand-in members of the maker's libraries that the program's own added pieces call: the identity
// gate's requests, and text and file-name helpers. Called members only.
using System;
using System.IO;
using System.Linq;

namespace WPFCommonFiles.Interfaces
{
    public partial interface IAssetLibraryGate
    {
        /// <summary>
        /// Makes a copy in the library of an asset that was only linked.
        /// </summary>
        void CopyAssetToLibrary(string assetFullPath);
    }

    public partial interface IIdentityGate
    {
        event EventHandler SignInRequested;
        event EventHandler<WPFCommonFiles.Identity.IdentityIsSignedInEventArgs> IsSignedInRequested;
        event EventHandler<WPFCommonFiles.Identity.IdentityGetAccessTokenEventArgs> AccessTokenRequested;
    }
}

namespace WPFCommonFiles.Extensions
{
    public static class TextExtensions
    {
        /// <summary>
        /// The first character, as a string; empty for an empty string.
        /// </summary>
        public static string First(this string text) => string.IsNullOrEmpty(text) ? string.Empty : text.Substring(0, 1);

        /// <summary>
        /// The last character, as a string; empty for an empty string.
        /// </summary>
        public static string Last(this string text) => string.IsNullOrEmpty(text) ? string.Empty : text.Substring(text.Length - 1);

        public static bool IsLineFeed(this string text) => text == "\n" || text == "\r" || text == "\r\n";

        /// <summary>
        /// True when every character is of a script written without spaces between words
        /// (CJK ideographs, kana, Hangul).
        /// </summary>
        public static bool IsGlyphLangugeString(this string text)
            => !string.IsNullOrEmpty(text) && text.All(c => (c >= '\u3040' && c <= '\u30FF') || (c >= '\u3400' && c <= '\u9FFF') || (c >= '\uAC00' && c <= '\uD7AF') || (c >= '\uF900' && c <= '\uFAFF'));

        public static bool IsLetterBasedLanguageCharacter(this string text) => !string.IsNullOrEmpty(text) && text.All(char.IsLetter);
    }
}

namespace WPFCommonFiles.Helpers
{
    public static class FileExtensionHelper
    {
        private static readonly string[] MediaExtensions =
        {
            ".trec", ".mp4", ".mov", ".avi", ".wmv", ".m4v", ".mpg", ".mpeg", ".gif", ".mp3", ".wav", ".m4a", ".wma",
            ".png", ".jpg", ".jpeg", ".bmp", ".tif", ".tiff",
        };

        public static bool IsValidLibzipExtension(this string path)
            => string.Equals(Path.GetExtension(path), ".libzip", StringComparison.OrdinalIgnoreCase);

        public static bool IsValidMediaFileExtension(this string path)
            => MediaExtensions.Contains(Path.GetExtension(path) ?? string.Empty, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// What a media file holds, told by its extension: a picture, sound only, or video.
        /// </summary>
        internal static WPFCommonFiles.DataTypes.BinItemTypes MediaKind(this string path)
        {
            var extension = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
            if (new[] { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" }.Contains(extension))
                return WPFCommonFiles.DataTypes.BinItemTypes.Image;
            return new[] { ".mp3", ".wav", ".wma", ".m4a", ".aac" }.Contains(extension) ? WPFCommonFiles.DataTypes.BinItemTypes.Audio : WPFCommonFiles.DataTypes.BinItemTypes.Video;
        }
    }
}

namespace WPFCommonFiles.ViewModel
{
    public abstract partial class RenamableViewModel
    {
        private bool _isRenaming;

        /// <summary>
        /// True while the item's name is being edited in place.
        /// </summary>
        public bool IsRenaming
        {
            get => _isRenaming;
            set => SetProperty(ref _isRenaming, value);
        }
    }
}

namespace ObsaDex.ExtensibilityFramework.Composition
{
    public partial class CamtasiaContextList : WPFCommonFiles.Interfaces.IContextContainer
    {
    }
}

namespace WPFCommonFiles.Interfaces
{
    public partial interface IHotkeyProvider
    {
        WPFCommonFiles.DataTypes.Hotkey HotkeyAddAnimation { get; }
    }
}

namespace WPFCommonFiles.DataTypes
{
    public partial class HotkeyManager
    {
        public Hotkey HotkeyAddAnimation => this[NativeConfigType.AnimationKey];
    }
}

namespace WPFCommonFiles.Interfaces
{
    public partial interface IEnabledState
    {
        bool MainWindowKeyBindingsEnabled { get; }
    }
}
