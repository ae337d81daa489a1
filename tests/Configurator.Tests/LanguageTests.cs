/*
 * Sets Resources.Culture to each language and checks the MainWindow strings it resolves. The
 * finally block resets the culture to null so the choice cannot leak into other tests.
 */
using System.Globalization;
using SF_C20.Properties;
using Xunit;

namespace SF_C20.Tests
{
    public class LanguageTests
    {
        /// <summary>Each language that Help > Language offers resolves MainWindow's strings in that language.</summary>
        [Theory]
        [InlineData("ja-JP", "コントローラが見つかりました。")]
        [InlineData("en-US", "A controller was found.")]
        public void MainWindowStringsFollowTheChosenLanguage(string culture, string found)
        {
            Resources.Culture = new CultureInfo(culture);
            try
            {
                Assert.Equal(found, Resources.MW_Serch_OK);
                Assert.EndsWith("|*.sfc", Resources.MW_FileType);
            }
            finally
            {
                Resources.Culture = null;
            }
        }
    }
}
