/*
 * Wraps one asynchronous SQLite connection that holds three tables: clock records, a job-matrix
 * header and job-matrix rows. The constructor fixes two date cutoffs from the day the object is
 * built and waits until the tables exist, so every later call can rely on the schema. Job-matrix
 * data is replaced as a whole by JobMatrix_SaveAllTransaction and read back through the filter
 * queries. Clock records are saved, counted and listed by sync state and age. The "latest" queries
 * join clock records to job-matrix rows active today, building one subquery per level and unioning
 * them for Constants.JobCostingLevels levels.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using SQLite;
using IxlaNix.RestModels;

namespace IxlaNix
{
    public class ClockDatabase
    {
        /// <summary>
        /// Single connection shared by every method; the transaction and the plain async calls all
        /// go through it.
        /// </summary>
        private readonly SQLiteAsyncConnection _database;
        /// <summary>
        /// Midnight five days before construction. It stays fixed for the object's lifetime, so an
        /// instance kept open past midnight keeps the window from the day it was built.
        /// </summary>
        private readonly DateTime _compareDate;
        /// <summary>
        /// Midnight 365 days before construction; used only by GetItemsToPurgeAsync.
        /// </summary>
        private readonly DateTime _compareDatePurge;

        //constructor ensures that the table is created
        //and gets the database connection
        public ClockDatabase(string dbPath)
        {
            // Date strips the time first. Built at 14:30, the cutoff is midnight five days
            // earlier, not 14:30.
            _compareDate = DateTime.Now.Date.AddDays(-5);
            _compareDatePurge = DateTime.Now.Date.AddDays(-365);
            // The false argument turns off sqlite-net's storeDateTimeAsTicks, so DateTime columns
            // are stored as text. That is what lets the raw SQL below apply date() to StartDate,
            // TerminatedDate and compare them with yyyy-MM-dd strings.
            _database = new SQLiteAsyncConnection(dbPath, false);

            // create the table if they don't exist
            _database.CreateTableAsync<ClockDatabaseItem>().Wait();
            // Wait() blocks the constructor, so no query can reach a table before it is created.
            _database.CreateTableAsync<JobMatrixDatabaseHeaderItem>().Wait();
            _database.CreateTableAsync<JobMatrixDatabaseItem>().Wait();
        }

        #region JobCosting

        /// <summary>
        /// Returns matrix rows matching any of the record's codes: the conditions are joined with
        /// OR, so one matching level is enough. Level 2 to 4 codes join the query only when
        /// non-empty. Example: Level1 "A", Level2 null, Level3 "C" gives WHERE Level1Code=? OR
        /// Level3Code=? with args ["A","C"]. A null Level1 becomes "", which matches only rows
        /// whose Level1Code is an empty string, never NULL.
        /// </summary>
        public async Task<List<JobMatrixDatabaseItem>> JobMatrix_GetByCostingCodesAsync(ClockDatabaseItem clockDatabaseItem)
        {
            var queryBuilder = new StringBuilder();
            var args = new List<object>();
            queryBuilder.AppendFormat("SELECT a.* ");
            queryBuilder.AppendFormat("FROM [JobMatrixDatabaseItem] a ");
            queryBuilder.Append("WHERE (a.[Level1Code]=?) ");
            // Arguments are appended in the same order as their ? placeholders; keep the two in
            // step when adding conditions.
            args.Add(clockDatabaseItem.Level1Code ?? string.Empty);

            if (!string.IsNullOrEmpty(clockDatabaseItem.Level2Code))
            {
                queryBuilder.Append(" OR (a.[Level2Code]=? ) ");
                args.Add(clockDatabaseItem.Level2Code);
            }

            if (!string.IsNullOrEmpty(clockDatabaseItem.Level3Code))
            {
                queryBuilder.Append(" OR (a.[Level3Code]=? ) ");
                args.Add(clockDatabaseItem.Level3Code);
            }

            if (!string.IsNullOrEmpty(clockDatabaseItem.Level4Code))
            {
                queryBuilder.Append(" OR (a.[Level4Code]=? ) ");
                args.Add(clockDatabaseItem.Level4Code);
            }

            var result = await _database.QueryAsync<JobMatrixDatabaseItem>(queryBuilder.ToString(), args.ToArray());

            return result;
        }

        /// <summary>
        /// Replaces all stored job-matrix data in one transaction: both tables are emptied, then
        /// the new header and rows are written. The returned flag only reports whether the write
        /// counts came out right; the transaction is rolled back only if a call inside it throws.
        /// </summary>
        public async Task<bool> JobMatrix_SaveAllTransaction(JobMatrixDatabaseHeaderItem jobMatrixDatabaseHeaderItem,
            List<JobMatrixDatabaseItem> jobMatrixDatabaseItemList)
        {
            bool success = true;
            await _database.RunInTransactionAsync(connection => {
                // drop previous data
                var queryJobMatrixDatabaseHeaderItem = string.Format("delete from [JobMatrixDatabaseHeaderItem]");
                connection.Execute(queryJobMatrixDatabaseHeaderItem);

                var queryJobMatrixDatabaseItem = string.Format("delete from [JobMatrixDatabaseItem]");
                connection.Execute(queryJobMatrixDatabaseItem);

                // Removing the sqlite_sequence entries resets SQLite's AUTOINCREMENT counters, so
                // the replacement rows are numbered afresh instead of continuing from the old
                // maximum.
                var queryJobMatrixDatabaseHeaderItemSequence = string.Format("delete from sqlite_sequence where name = 'JobMatrixDatabaseHeaderItem'");
                connection.Execute(queryJobMatrixDatabaseHeaderItemSequence);

                var queryJobMatrixDatabaseItemSequence = string.Format("delete from sqlite_sequence where name = 'JobMatrixDatabaseItem'");
                connection.Execute(queryJobMatrixDatabaseItemSequence);

                // The header comes from the caller; a new object has ID 0 and is inserted, and
                // exactly one affected row counts as success.
                if (JobMatrixHeader_SaveItem(connection, jobMatrixDatabaseHeaderItem) != 1)
                    success = false;

                if (JobMatrix_InsertAll(connection, jobMatrixDatabaseItemList) != jobMatrixDatabaseItemList.Count)
                    success = false;
            });

            return success;
        }

        /// <summary>
        /// Runs on the connection passed in from the transaction, so the inserts belong to it;
        /// returns the number of rows inserted.
        /// </summary>
        private int JobMatrix_InsertAll(SQLiteConnection connection, List<JobMatrixDatabaseItem> items)
        {
            return connection.InsertAll(items);
        }

        /// <summary>
        /// ID 0 means not yet stored, so it is inserted; otherwise updated. Returns rows affected,
        /// so updating an ID absent from the table gives 0.
        /// </summary>
        private int JobMatrixHeader_SaveItem(SQLiteConnection connection, JobMatrixDatabaseHeaderItem item)
        {
            if (item.ID != 0)
                return connection.Update(item);
            return connection.Insert(item);
        }

        /// <summary>
        /// Lists the choices for one job-costing level: rows with a code at currentLevel that are
        /// active today, optionally under a parent code, and filtered by employee and search text.
        /// With ignoreGenericJobs the employee's own rows are tried first. If there are none, the
        /// method calls itself with ignoreGenericJobs false, which also admits rows with no
        /// employee.
        /// </summary>
        public async Task<List<JobMatrixDatabaseItem>> JobMatrix_GetFilterItemsAsync(
            string employeeCode, bool ignoreGenericJobs, int currentLevel,
            string currentCode, string searchText)
        {
            var queryBuilder = new StringBuilder();
            var args = new List<object>();
            queryBuilder.AppendFormat("SELECT a.* ");
            queryBuilder.AppendFormat("FROM  [JobMatrixDatabaseItem] a ");
            // The level number is written straight into the column name, so currentLevel must be a
            // level that has Level{n}Code columns (1 to 4).
            queryBuilder.AppendFormat("WHERE [level{0}code] is not null ", currentLevel);
            // Today is inlined as yyyy-MM-dd text and compared with date() of the stored columns;
            // both bounds are inclusive.
            queryBuilder.AppendFormat("AND   ('{0:yyyy-MM-dd}' BETWEEN date(a.[StartDate]) AND date(a.[TerminatedDate])) ", 
                DateTime.Now.Date);

            // add the parent if there is one
            if (currentCode != null)
            {
                // Matches the parent one level up, or rows with no parent there. Example:
                // currentLevel 3, currentCode "X" gives level2code = 'X' OR level2code is null.
                queryBuilder.AppendFormat("AND ([level{0}code] = ? OR [level{0}code] is null) ", currentLevel - 1);
                args.Add(currentCode);
            }

            if (ignoreGenericJobs)
            {
                queryBuilder.Append("AND a.[EmployeeCode]=? ");
                args.Add(employeeCode ?? string.Empty);

                // first count employee items                
                var resultList1 = await _database.QueryAsync<JobMatrixDatabaseItem>(queryBuilder.ToString(), args.ToArray());
                // The count is taken before the search text is applied, so the fallback depends on
                // whether the employee has any rows here, not on whether the search finds any.
                // Example: 2 employee rows and a search matching neither returns an empty list
                // with no fallback.
                var employeeRecordCount = resultList1.Count;
                if (employeeRecordCount > 0 && !string.IsNullOrEmpty(searchText))
                {
                    queryBuilder.AppendFormat("AND ([level{0}code] like '%' || ? || '%' OR [level{0}description] like '%' || ? || '%') ",
                        currentLevel);
                    args.Add(searchText);
                    args.Add(searchText);

                    resultList1 = await _database.QueryAsync<JobMatrixDatabaseItem>(queryBuilder.ToString(), args.ToArray());
                }

                // Only an employee with no rows at all falls through to the generic query below.
                if (employeeRecordCount > 0)
                    return resultList1;

                // the employee has no entries - get generic entries
                return await JobMatrix_GetFilterItemsAsync(employeeCode, false, 
                    currentLevel, currentCode, searchText);
            }

            else
            {
                // Admits the employee's rows plus generic rows with no employee. A null
                // employeeCode becomes "", leaving only generic rows and rows whose code is an
                // empty string.
                queryBuilder.Append("AND (a.[EmployeeCode]=? OR a.[EmployeeCode] is null) ");
                args.Add(employeeCode ?? string.Empty);

                if (!string.IsNullOrEmpty(searchText))
                {
                    // The pattern is built in SQL around a bound parameter, so the same text is
                    // added twice, once per ?. SQLite's LIKE ignores case for ASCII letters by
                    // default.
                    queryBuilder.AppendFormat("AND ([level{0}code] like '%' || ? || '%' OR [level{0}description] like '%' || ? || '%') ",
                        currentLevel);
                    args.Add(searchText);
                    args.Add(searchText);
                }

                var resultList2 = await _database.QueryAsync<JobMatrixDatabaseItem>(queryBuilder.ToString(), args.ToArray());
                return resultList2;
            }        
        }

        /// <summary>
        /// The header table is expected to hold at most one row; returns null when none is stored.
        /// </summary>
        public async Task<JobMatrixDatabaseHeaderItem> JobMatrixHeader_GetItemAsync()
        {
            return await _database.Table<JobMatrixDatabaseHeaderItem>().FirstOrDefaultAsync();
        }

        /// <summary>
        /// Issues the same four deletes as the save transaction, but as separate statements outside
        /// a transaction. The returned count is only from the last statement, the sqlite_sequence
        /// delete, so it says nothing about how many matrix rows were removed.
        /// </summary>
        public async Task<int> JobMatrix_DeleteAllAsync()
        {
            var query = string.Format("delete from [JobMatrixDatabaseHeaderItem]");
            await _database.ExecuteAsync(query);

            query = string.Format("delete from [JobMatrixDatabaseItem]");
            await _database.ExecuteAsync(query);

            query = string.Format("delete from sqlite_sequence where name = 'JobMatrixDatabaseHeaderItem'");
            await _database.ExecuteAsync(query);

            query = string.Format("delete from sqlite_sequence where name = 'JobMatrixDatabaseItem'");
            return await _database.ExecuteAsync(query);
        }
        #endregion

        /// <summary>
        /// Only selects records created before the one-year cutoff; deleting them is left to the
        /// caller, for example through DeleteItemAsync.
        /// </summary>
        public async Task<List<ClockDatabaseItem>> GetItemsToPurgeAsync()
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(c => c.CreatedDate < _compareDatePurge)
                .ToListAsync();
        }

        /// <summary>
        /// Failed means unsynced, retried at least once and inside the five-day window. For
        /// non-negative retry counts, this count plus GetItemsPendingCountAsync equals
        /// GetItemsUploadCountAsync.
        /// </summary>
        public async Task<int> GetItemsFailedCountAsync()
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(c => c.SyncComplete == false && c.Retries > 0 && c.CreatedDate >= _compareDate)
                .CountAsync();
        }

        /// <summary>
        /// Pending means unsynced, never retried and inside the five-day window.
        /// </summary>
        public async Task<int> GetItemsPendingCountAsync()
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(c => c.SyncComplete == false && c.Retries == 0 && c.CreatedDate >= _compareDate)
                .CountAsync();
        }

        /// <summary>
        /// Every clock record, with no date or sync filter.
        /// </summary>
        public async  Task<List<ClockDatabaseItem>> GetAllItemsAsync()
        {
            return await _database.Table<ClockDatabaseItem>().ToListAsync();
        }

        /// <summary>
        /// DateTime.Now.Date is read on each call, so unlike the stored cutoffs this follows the
        /// current day.
        /// </summary>
        public async Task<List<ClockDatabaseItem>> GetItemsTodayAsync()
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(c => c.CreatedDate >= DateTime.Now.Date)
                .ToListAsync();
        }

        /// <summary>
        /// All records inside the five-day window, synced or not.
        /// </summary>
        public async Task<List<ClockDatabaseItem>> GetItemsAsync()
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(c => c.CreatedDate >= _compareDate)
                .ToListAsync();
        }

        /// <summary>
        /// Returns a list of zero or one record: the employee's newest by CreatedDate. A null code
        /// is sent as "".
        /// </summary>
        public async Task<List<ClockDatabaseItem>> GetEmployeeLastClockingAsync(
            string employeeCode)
        {
            var queryBuilder = new StringBuilder();
            queryBuilder.AppendFormat("SELECT a.* ");
            queryBuilder.AppendFormat("FROM  [ClockDatabaseItem] a ");
            queryBuilder.Append("WHERE a.[EmployeeCode]=? ");
            queryBuilder.AppendFormat("ORDER BY a.[CreatedDate] DESC LIMIT 1 ");

            var result = await _database.QueryAsync<ClockDatabaseItem>(queryBuilder.ToString(), employeeCode ?? string.Empty);
            return result;
        }

        /// <summary>
        /// Returns up to three recent, distinct job combinations the employee clocked against,
        /// using only synced records. Each record must have, at some level, a code still present in
        /// a matrix row active today. The union removes duplicates. Grouping on the four codes,
        /// with NULL read as '', keeps the highest ID per combination, and the outer join fetches
        /// that full record. Example: IDs 10 and 12 on A/B and 15 on A/C yield 15, then 12.
        /// </summary>
        public async Task<List<ClockDatabaseItem>> GetItemsEmployeeLatestAsync(
            string employeeCode)
        {
            var queryBuilder = new StringBuilder();
            var args = new List<object>();
            queryBuilder.AppendFormat("SELECT a.* ");
            queryBuilder.AppendFormat("FROM  [ClockDatabaseItem] a ");
            queryBuilder.AppendFormat("INNER JOIN ( ");
            queryBuilder.AppendFormat("SELECT max(c.ID) as [MaxID], coalesce(c.[Level1Code],'') as [Level1Code], coalesce(c.[Level2Code],'') as [Level2Code], coalesce(c.[Level3Code],'') as [Level3Code], coalesce(c.[Level4Code],'') as [Level4Code] ");
            queryBuilder.AppendFormat("FROM ( ");

            // Each level's subquery adds its own employeeCode argument, so args ends with one copy
            // per level, in the same order as the placeholders.
            for (int i = 1; i <= Constants.JobCostingLevels; i++)
            {
                queryBuilder.Append(GetQueryForLevel(employeeCode, i, args));
                if (i < Constants.JobCostingLevels)
                    queryBuilder.Append(" union ");
            }

            queryBuilder.AppendFormat(" ) as c ");
            queryBuilder.AppendFormat("GROUP BY coalesce(c.[Level1Code],''), coalesce(c.[Level2Code],''), coalesce(c.[Level3Code],''), coalesce(c.[Level4Code],'') ");
            queryBuilder.AppendFormat(") as b on a.[ID] = b.[MaxID] ");
            queryBuilder.AppendFormat("ORDER BY a.[ID] DESC LIMIT 3 ");           

            var result = await _database.QueryAsync<ClockDatabaseItem>(queryBuilder.ToString(), args.ToArray());
            return result;
        }

        /// <summary>
        /// Builds one level's union member and appends its parameter to the shared args list, so
        /// calls must run in the same order their text is appended. It joins on that level's code
        /// alone (NULL and '' compare equal through coalesce). A record matching several active
        /// matrix rows appears more than once here; the union removes the repeats.
        /// </summary>
        private string GetQueryForLevel(string employeeCode, int level, List<object> args)
        {
            var queryBuilder = new StringBuilder();
            queryBuilder.AppendFormat("SELECT x.ID, x.[Level1Code], x.[Level2Code], x.[Level3Code], x.[Level4Code] ");
            queryBuilder.AppendFormat("FROM  [ClockDatabaseItem] x ");
            // {0} takes today's date and {1} the level number, so the date and the level column
            // come from different format arguments.
            queryBuilder.AppendFormat("INNER JOIN [JobMatrixDatabaseItem] m1 on coalesce(x.[Level{1}Code],'') = coalesce(m1.Level{1}Code,'') and date('{0:yyyy-MM-dd}') between date(m1.[StartDate]) and date(m1.[TerminatedDate]) ", 
                DateTime.Now.Date, level);
            queryBuilder.Append("WHERE x.[EmployeeCode]=? ");
            args.Add(employeeCode ?? string.Empty);
            queryBuilder.AppendFormat("AND   x.[SyncComplete]=1 ");
            queryBuilder.AppendFormat("AND   x.[Level{0}Code] is not null ",
                level);

            return queryBuilder.ToString();
        }

        /// <summary>
        /// Same selection as GetItemsEmployeeLatestAsync but over all employees; the subqueries
        /// have no placeholders, so no arguments are passed.
        /// </summary>
        public async Task<List<ClockDatabaseItem>> GetItemsNoEmployeeFilterLatestAsync()
        {
            var queryBuilder = new StringBuilder();
            queryBuilder.AppendFormat("SELECT a.* ");
            queryBuilder.AppendFormat("FROM  [ClockDatabaseItem] a ");
            queryBuilder.AppendFormat("INNER JOIN ( ");
            queryBuilder.AppendFormat("SELECT max(c.ID) as [MaxID], coalesce(c.[Level1Code],'') as [Level1Code], coalesce(c.[Level2Code],'') as [Level2Code], coalesce(c.[Level3Code],'') as [Level3Code], coalesce(c.[Level4Code],'') as [Level4Code] ");
            queryBuilder.AppendFormat("FROM ( ");

            for (int i = 1; i <= Constants.JobCostingLevels; i++)
            {
                queryBuilder.Append(GetQueryForLevelNoEmployeeFilter(i));
                if (i < Constants.JobCostingLevels)
                    queryBuilder.Append(" union ");
            }

            queryBuilder.AppendFormat(" ) as c ");
            queryBuilder.AppendFormat("GROUP BY coalesce(c.[Level1Code],''), coalesce(c.[Level2Code],''), coalesce(c.[Level3Code],''), coalesce(c.[Level4Code],'') ");
            queryBuilder.AppendFormat(") as b on a.[ID] = b.[MaxID] ");
            queryBuilder.AppendFormat("ORDER BY a.[ID] DESC LIMIT 3 ");

            var result = await _database.QueryAsync<ClockDatabaseItem>(queryBuilder.ToString());
            return result;
        }

        /// <summary>
        /// Employee-free counterpart of GetQueryForLevel; it adds no parameters.
        /// </summary>
        private string GetQueryForLevelNoEmployeeFilter(int level)
        {
            var queryBuilder = new StringBuilder();
            queryBuilder.AppendFormat("SELECT x.ID, x.[Level1Code], x.[Level2Code], x.[Level3Code], x.[Level4Code] ");
            queryBuilder.AppendFormat("FROM  [ClockDatabaseItem] x ");
            queryBuilder.AppendFormat("INNER JOIN [JobMatrixDatabaseItem] m1 on coalesce(x.[Level{1}Code],'') = coalesce(m1.Level{1}Code,'') and date('{0:yyyy-MM-dd}') between date(m1.[StartDate]) and date(m1.[TerminatedDate]) ",
                DateTime.Now.Date, level);
            queryBuilder.AppendFormat("WHERE x.[SyncComplete]=1 ");
            queryBuilder.AppendFormat("AND   x.[Level{0}Code] is not null ",
                level);

            return queryBuilder.ToString();
        }

        /// <summary>
        /// Unlike GetItemsFailedCountAsync this has no date window, so the list can hold more
        /// records than that count.
        /// </summary>
        public async Task<List<ClockDatabaseItem>> GetItemsFailedAsync()
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(c => c.SyncComplete == false && c.Retries > 0)
                .ToListAsync();
        }

        /// <summary>
        /// Uses the same filter as GetItemsUploadCountAsync, so the count matches the length of
        /// this list.
        /// </summary>
        public async Task<List<ClockDatabaseItem>> GetItemsToUploadAsync()
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(c => c.SyncComplete == false && c.CreatedDate >= _compareDate)
                .ToListAsync();
        }

        public async Task<int> GetItemsUploadCountAsync()
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(c => c.SyncComplete == false && c.CreatedDate >= _compareDate)
                .CountAsync();
        }

        /// <summary>
        /// Null when no record has the given ID.
        /// </summary>
        public async Task<ClockDatabaseItem> GetItemAsync(int id)
        {
            return await _database.Table<ClockDatabaseItem>()
                .Where(i => i.ID == id)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// ID 0 means a new record, so it is inserted; otherwise the stored row with that ID is
        /// updated. Returns rows affected.
        /// </summary>
        public async Task<int> SaveItemAsync(ClockDatabaseItem item)
        {
            if (item.ID != 0)
            {
                return await _database.UpdateAsync(item);
            }
            else
            {
                return await _database.InsertAsync(item);
            }
        }

        /// <summary>
        /// Deletes by primary key; returns rows removed, 0 if the record was not stored.
        /// </summary>
        public async Task<int> DeleteItemAsync(ClockDatabaseItem item)
        {
            return await _database.DeleteAsync(item);
        }
    }
}
