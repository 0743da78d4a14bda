/*
 * Checks rules that need no host: parsing a scanned text into a clock item, how a list entry shows
 * its code and description, the employee code fallback, and AccountService keeping credentials in
 * securestorage.json under the IXLANIX_DATA folder.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace IxlaNix.Tests
{
    public class RulesTests
    {
        [Fact]
        public void QrCodeTakesNameMarkerAndCodeAndRefusesOtherText()
        {
            var security = new SecurityLocal { WorkAreaCode = "WA1", WorkAreaDescription = "Yard" };
            // A valid text has three parts separated by "|", with the marker in the middle. The
            // work area comes from the security object, and the new item is unsynced.
            var item = QrCodeHelper.CreateClockDatabaseItem(security, "Jane Doe|MireRio|EMP01");
            Assert.Equal("EMP01", item.EmployeeCode);
            Assert.Equal("Jane Doe", item.EmployeePreferredName);
            Assert.Equal("WA1", item.WorkAreaCode);
            Assert.False(item.SyncComplete);

            // Refused, each returning null: no separators, a wrong marker, an empty code, a
            // lower-case marker, four parts and null.
            foreach (var wrong in new[] { "hello", "A|B|C", "Name|MireRio|", "Name|mirerio|X", "A|MireRio|B|C", null })
                Assert.Null(QrCodeHelper.CreateClockDatabaseItem(security, wrong));
        }

        [Fact]
        public void ListDisplayFollowsTheLevelFormat()
        {
            // The format names are matched regardless of case, as "description" shows. An unknown
            // format falls back to code then description.
            string Show(string format) => new ListViewModel { Code = "S1", Description = "Head Office", Format = format }.Display;
            Assert.Equal("S1", Show("Code"));
            Assert.Equal("Head Office", Show("description"));
            Assert.Equal("S1 Head Office", Show("CodeDescription"));
            Assert.Equal("Head Office S1", Show("DescriptionCode"));
            Assert.Equal("S1 Head Office", Show("anything else"));
        }

        [Fact]
        public void EmployeeCodeFallsBackToUsername()
        {
            // Without a Code, the username serves as the employee code.
            Assert.Equal("jsmith", new SecurityLocal { Username = "jsmith" }.EmployeeCode);
            Assert.Equal("E7", new SecurityLocal { Username = "jsmith", Code = "E7" }.EmployeeCode);
        }

        [Fact]
        public async Task AccountIsKeptInTheDataFolderAcrossReads()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ixlanix-account-" + Guid.NewGuid().ToString("N"));
            // Set before the first read so that AccountService uses this empty folder.
            Environment.SetEnvironmentVariable("IXLANIX_DATA", folder);
            try
            {
                // An empty folder gives an unauthenticated account whose subdomain is an empty
                // string, not null.
                var empty = await AccountService.RetrieveCredentials();
                Assert.False(empty.IsAuthenticated);
                Assert.Equal(string.Empty, empty.Subdomain);

                await AccountService.SaveCredentials(new SecurityLocal
                {
                    Subdomain = "acme", Username = "jane", Code = "EMP01", IsAuthenticated = true,
                    EnableJobCosting = true, PasswordToken = "T1", ConfirmationText = "Sure?"
                });
                var read = await AccountService.RetrieveCredentials();
                Assert.Equal("acme", read.Subdomain);
                Assert.Equal("EMP01", read.EmployeeCode);
                Assert.True(read.IsAuthenticated);
                // Setup completion was never set, so it reads back false.
                Assert.False(read.IsSetupComplete);
                Assert.True(read.EnableJobCosting);
                Assert.Equal("T1", read.PasswordToken);
                Assert.Equal("Sure?", read.ConfirmationText);
                Assert.True(File.Exists(Path.Combine(folder, "securestorage.json")));
            }
            finally
            {
                // Cleared so later tests in the process do not pick up the deleted folder.
                Environment.SetEnvironmentVariable("IXLANIX_DATA", null);
                Directory.Delete(folder, true);
            }
        }
    }
}
