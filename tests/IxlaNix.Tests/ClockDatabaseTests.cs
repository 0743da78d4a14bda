/*
 * Exercises ClockDatabase directly on a fresh SQLite file per test instance. Clock rows are saved
 * with chosen dates, sync flags, retry counts and codes, and the job matrix is replaced in one
 * transaction together with its header. The queries are then checked for exactly which rows they
 * return. xUnit creates a new instance for each test, so each test has its own file, which Dispose
 * deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace IxlaNix.Tests
{
    public class ClockDatabaseTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), "ixlanix-db-" + Guid.NewGuid().ToString("N") + ".db3");
        private readonly ClockDatabase _db;

        public ClockDatabaseTests()
        {
            _db = new ClockDatabase(_path);
        }

        public void Dispose()
        {
            // Releases the pooled connections opened on the file so that it can be deleted.
            SQLite.SQLiteAsyncConnection.ResetPool();
            File.Delete(_path);
        }

        /// <summary>
        /// LastUpdated is set equal to CreatedDate. The assert requires exactly one row written,
        /// and the returned item's ID is the one the tests compare against.
        /// </summary>
        private async Task<ClockDatabaseItem> Save(string employee, DateTime created, bool synced = false, int retries = 0, string l1 = null, string l2 = null)
        {
            var item = new ClockDatabaseItem { EmployeeCode = employee, CreatedDate = created, LastUpdated = created, SyncComplete = synced, Retries = retries, Level1Code = l1, Level2Code = l2 };
            Assert.Equal(1, await _db.SaveItemAsync(item));
            return item;
        }

        /// <summary>
        /// Rows run from 2020 through 31 December of endYear. The default of 2099 keeps a row
        /// current, while endYear 2020 makes it terminated.
        /// </summary>
        private static JobMatrixDatabaseItem Row(string employee, string l1, string l2, bool extra = false, int endYear = 2099) => new JobMatrixDatabaseItem
        {
            EmployeeCode = employee, Level1Code = l1, Level1Description = l1 + " desc", Level2Code = l2, Level2Description = l2 + " desc",
            StartDate = new DateTime(2020, 1, 1), TerminatedDate = new DateTime(endYear, 12, 31), ShowEndQuantity1 = extra
        };

        /// <summary>
        /// Every save writes a new header with the given IgnoreGeneric and the level-1 format Code.
        /// </summary>
        private Task<bool> SaveMatrix(bool ignoreGeneric, params JobMatrixDatabaseItem[] rows) =>
            _db.JobMatrix_SaveAllTransaction(new JobMatrixDatabaseHeaderItem { LastUpdated = DateTime.Now, IgnoreGeneric = ignoreGeneric, Level1List = "Code" }, rows.ToList());

        [Fact]
        public async Task UploadFailedPendingAndPurgeWindows()
        {
            // The rows are: pending now, failed a day ago with 2 retries, synced now, unsynced 6
            // days ago and synced 400 days ago.
            var now = DateTime.Now;
            var pending = await Save("E1", now);
            var failed = await Save("E1", now.AddDays(-1), retries: 2);
            await Save("E1", now, synced: true);
            var tooOldToUpload = await Save("E1", now.AddDays(-6));
            var ancient = await Save("E1", now.AddDays(-400), synced: true);

            // Only pending and failed are uploaded. The 6-day-old clock is left out of both the
            // upload and GetItemsAsync.
            Assert.Equal(new[] { pending.ID, failed.ID }, (await _db.GetItemsToUploadAsync()).Select(i => i.ID).OrderBy(i => i));
            Assert.Equal(2, await _db.GetItemsUploadCountAsync());
            Assert.Equal(1, await _db.GetItemsPendingCountAsync());
            Assert.Equal(1, await _db.GetItemsFailedCountAsync());
            Assert.Equal(new[] { failed.ID }, (await _db.GetItemsFailedAsync()).Select(i => i.ID));
            Assert.Equal(new[] { ancient.ID }, (await _db.GetItemsToPurgeAsync()).Select(i => i.ID));
            // Today holds the two clocks saved now, pending and synced.
            Assert.Equal(2, (await _db.GetItemsTodayAsync()).Count);
            Assert.DoesNotContain(tooOldToUpload.ID, (await _db.GetItemsAsync()).Select(i => i.ID));
        }

        [Fact]
        public async Task MatrixSaveReplacesEverythingAndFiltersByLevelParentEmployeeAndSearch()
        {
            Assert.True(await SaveMatrix(false, Row("E9", "OLD", "X")));
            Assert.True(await SaveMatrix(false,
                Row("E1", "S1", "J1"), Row("E1", "S1", "J2"), Row(null, "S2", "J3"), Row(null, "S9", "J9", endYear: 2020)));
            // Header ID 1 after two saves shows that the header is replaced, not appended.
            Assert.Equal(1, (await _db.JobMatrixHeader_GetItemAsync()).ID);

            // E1 gets its two S1 rows plus the generic S2 row. The terminated S9 row and the
            // replaced E9 row are gone.
            var level1 = await _db.JobMatrix_GetFilterItemsAsync("E1", false, 1, null, null);
            Assert.Equal(new[] { "S1", "S1", "S2" }, level1.Select(r => r.Level1Code).OrderBy(c => c));

            var underS1 = await _db.JobMatrix_GetFilterItemsAsync("E1", false, 2, "S1", null);
            Assert.Equal(new[] { "J1", "J2" }, underS1.Select(r => r.Level2Code).OrderBy(c => c));

            // The lower-case search "s2 d" matches only the row whose description is "S2 desc".
            var searched = await _db.JobMatrix_GetFilterItemsAsync("E1", false, 1, null, "s2 d");
            Assert.Equal("S2", Assert.Single(searched).Level1Code);

            // With ignoreGeneric on, only E1's own rows come back, so a search for the generic S2
            // finds nothing.
            var ownOnly = await _db.JobMatrix_GetFilterItemsAsync("E1", true, 1, null, null);
            Assert.All(ownOnly, r => Assert.Equal("E1", r.EmployeeCode));
            Assert.Empty(await _db.JobMatrix_GetFilterItemsAsync("E1", true, 1, null, "S2"));

            // E5 has no rows of its own, so the generic rows are used even with ignoreGeneric on.
            var genericFallback = await _db.JobMatrix_GetFilterItemsAsync("E5", true, 1, null, null);
            Assert.Equal("S2", Assert.Single(genericFallback).Level1Code);
        }

        [Fact]
        public async Task LatestCodesAreSyncedDistinctActiveAndNewestFirst()
        {
            await SaveMatrix(false, Row("E1", "S1", "J1", extra: true), Row("E1", "S1", "J2"), Row(null, "S9", "J9", endYear: 2020));
            var now = DateTime.Now;
            await Save("E1", now, synced: true, l1: "S1", l2: "J1");
            var newestJ1 = await Save("E1", now, synced: true, l1: "S1", l2: "J1");
            var j2 = await Save("E1", now, synced: true, l1: "S1", l2: "J2");
            await Save("E1", now, synced: false, l1: "S1", l2: "J2");
            await Save("E1", now, synced: true, l1: "S9", l2: "J9");
            var otherEmployee = await Save("E2", now, synced: true, l1: "S1", l2: "J1");
            var none = await Save("E1", now.AddMinutes(1), synced: true);

            var latest = await _db.GetItemsEmployeeLatestAsync("E1");
            // Latest keeps only synced clocks with current codes, one per code pair, newest first.
            // The unsynced J2, the terminated S9 and the code-less clock are dropped.
            Assert.Equal(new[] { j2.ID, newestJ1.ID }, latest.Select(i => i.ID));
            // Without the employee filter, one clock per code pair is kept across employees, so
            // E2's later S1/J1 clock replaces E1's.
            Assert.Equal(new[] { otherEmployee.ID, j2.ID }, (await _db.GetItemsNoEmployeeFilterLatestAsync()).Select(i => i.ID));

            // The last clocking is the code-less one, a minute newer than the rest.
            Assert.Equal(none.ID, Assert.Single(await _db.GetEmployeeLastClockingAsync("E1")).ID);
            var codes = await _db.JobMatrix_GetByCostingCodesAsync(newestJ1);
            // Looking up newestJ1's codes finds the J1 row saved with the extra flag.
            Assert.Contains(codes, c => c.ShowExtraForm);
        }
    }
}
