/*
 * Checks helpers that work without the CRM server: placeholder filling in template text, the
 * credentials file written to the LM-Logs temp folder and read back, and the shared in-memory
 * cache. The credentials tests all use the same file, so they rely on the assembly's disabled test
 * parallelization.
 */
using System;
using System.IO;
using BusinessObjects;
using WinCustomHelper;
using WinCustomRepository;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        public LibraryTests()
        {
            // xUnit builds the class anew for every test, so the folder exists before any test
            // writes or reads the credentials file.
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LM-Logs"));
        }

        [Fact]
        public void PlaceholderHelperFillsMappedLeaddbAndDatePlaceholders()
        {
            var lead = new LeadResponse { firstNameField = "Anna", companyField = "Contoso", cityField = "Springfield", user_Field_23Field = "CT-1" };
            string text = "[ContactFirstName] of [Company] in [Leaddb.City], [UniqueID], [CurrentDate], [ContactZip]";

            string filled = new PlaceholderHelper("anna@contoso.example").replacePlaceholderWithValue(lead, text);

            // A placeholder the lead has no value for, here [ContactZip], stays as written;
            // [CurrentDate] becomes today in MM/dd/yyyy.
            Assert.Equal("Anna of Contoso in Springfield, CT-1, " + DateTime.Today.ToString("MM/dd/yyyy") + ", [ContactZip]", filled);
            // With a null e-mail address nothing is replaced, not even the date.
            Assert.Equal(text, new PlaceholderHelper(null).replacePlaceholderWithValue(lead, text));
        }

        [Fact]
        public void CredentialsAreWrittenEncryptedAndReadBack()
        {
            var saved = new LocalStorage { UserName = "jdoe", Password = "secret1", Token = "abc", CompanyId = 11, IsDashboardPaneShowing = true };
            Assert.True(CustomCredentails.writeCredentials(saved).isSuccess);
            string file = Path.Combine(Path.GetTempPath(), "LM-Logs", "GVCf04CWVu.dat");
            Assert.DoesNotContain("secret1", File.ReadAllText(file));

            var read = CustomCredentails.readCredentails();

            Assert.True(read.isSuccess);
            Assert.Equal("secret1", read.Result.Password);
            Assert.True(read.Result.IsDashboardPaneShowing);
        }

        [Fact]
        public void DamagedCredentialsFileIsRemovedAndReadAsInvalid()
        {
            CustomCredentails.writeCredentials(new LocalStorage { UserName = "jdoe" });
            string file = Path.Combine(Path.GetTempPath(), "LM-Logs", "GVCf04CWVu.dat");
            string text = File.ReadAllText(file);
            // Changes exactly one character at index 20: an 'A' becomes 'B' and anything else
            // becomes 'A', so the stored text always differs from what was written.
            File.WriteAllText(file, text.Substring(0, 20) + (text[20] == 'A' ? 'B' : 'A') + text.Substring(21));

            var read = CustomCredentails.readCredentails();

            Assert.False(read.isSuccess);
            Assert.Equal("INVALID_CREDENTIALS", read.Message);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void MemoryCacheKeepsTheFirstValueUntilRemoved()
        {
            var cache = new LMMemoryCache();
            cache.Remove();
            Assert.Equal("first", cache.GetOrCreateAsync(() => "first").Result);
            // A second instance returns the first value, so the cache is shared; Remove at start
            // and end keeps other tests from seeing it.
            Assert.Equal("first", new LMMemoryCache().GetOrCreateAsync(() => "second").Result);
            cache.Remove();
            Assert.Equal("third", cache.GetOrCreateAsync(() => "third").Result);
            cache.Remove();
        }
    }
}
