/*
 * Checks the localized startup-failure message tables, which are looked up by culture name. A
 * culture missing from a table gets the English text. Every listed culture's format string must
 * accept the arguments its caller passes.
 */
using System.Collections.Generic;
using CamtasiaEditor.Initialization;
using Xunit;

namespace Editor.Tests
{
    public class StartupFailureStringsTests
    {
        /// <summary>
        /// Each culture name is fed to the theory as its only argument.
        /// </summary>
        public static IEnumerable<object[]> Cultures()
        {
            foreach (var culture in new[] { "de-DE", "es-ES", "fr-FR", "ja-JP", "pt-BR", "en-US", "zh-CN" })
                yield return new object[] { culture };
        }

        [Fact]
        public void A_known_culture_gets_its_own_text_and_an_unknown_one_the_english_text()
        {
            var english = StartupFailureStrings.IDS_Startup_Failed["en-US"];

            Assert.NotEqual(english, StartupFailureStrings.IDS_Startup_Failed["de-DE"]);
            Assert.Equal(english, StartupFailureStrings.IDS_Startup_Failed["xx-XX"]);
        }

        [Theory]
        [MemberData(nameof(Cultures))]
        public void Every_translation_formats_with_the_arguments_its_caller_passes(string culture)
        {
            // string.Format throws if a translation uses a placeholder index past the arguments
            // given. The Contains checks below then show each value really appears in the text.
            var missingDll = string.Format(StartupFailureStrings.IDS_Startup_Missing_Dll[culture], "Product", "file.dll");
            var failed = string.Format(StartupFailureStrings.IDS_Startup_Failed[culture], "Product");
            var learnMore = string.Format(StartupFailureStrings.IDS_Startup_Failed_Learn_More[culture], "Product", "CODE");
            var library = string.Format(StartupFailureStrings.IDS_Startup_Failed_Licensing_Library_Not_Found[culture], "Product", "Staging");
            var fileSystem = string.Format(StartupFailureStrings.IDS_Startup_Failed_Licensing_Library_FileSystem_Error[culture], "Product", "C:\\Folder");

            Assert.Contains("file.dll", missingDll);
            Assert.Contains("Product", failed);
            Assert.Contains("CODE", learnMore);
            Assert.Contains("Staging", library);
            Assert.Contains("C:\\Folder", fileSystem);
        }
    }
}
