/*
 * Keeps an account's local database in step with the cloud and reports its licence and sync state.
 * SyncRemoteToLocal builds one SyncController and walks the tables in a fixed order through
 * SyncTable. SyncTable compares the cloud's and the local counts and last dates, calls
 * DownloadRows for changed rows and trash rows, and saves after each batch. The authToken and
 * messageStatus properties are shared by these steps: each failure writes its text to
 * messageStatus, and the caller reads it after a -1 result.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using PowerScan.Api;
using PowerScan.Api.Request;
using PowerScan.Api.Response;
using PowerScan.Models.OptSpec;
using PowerScan.Services;

namespace PowerScan.Controllers
{
    /// <summary>
    /// The account's App row (licence and last sync) and the download of the cloud's tables into
    /// the local database.
    /// </summary>
    public class AppController
    {
        private ApplicationDbUser _userContext;

        private string apiBaseAddress { get; set; }

        public string authToken { get; set; }
        public string messageStatus { get; set; }

        /// <summary>
        /// From the App row after a sync; null when there is none.
        /// </summary>
        public bool? appActive { get; set; }
        public bool? appLicenseOk { get; set; }

        public AppController(ApplicationDbUser userContext, string baseAddress, string token)
        {
            _userContext = userContext;

            // A null address or one shorter than six characters, such as an empty string, falls
            // back to the built-in default address.
            if (baseAddress == null || baseAddress.Length < 6)
            {
                apiBaseAddress = "http://powerscan.api.example";
            }
            else
            {
                apiBaseAddress = baseAddress;
            }

            authToken = token;
        }

        /// <summary>
        /// Whole days since the last sync; -2 when there is no App row or it never synced, -1 when
        /// the App table can't be read.
        /// </summary>
        public int? GetLastSyncIntervalInDays()
        {
            try
            {
                TabApp? app = _userContext.App.AsNoTracking().FirstOrDefault();
                if (app?.lastSync == null)
                {
                    return -2;
                }
                // The cast truncates toward zero. For example, 36 hours gives 1.5 days and returns
                // 1.
                return (int)(DateTime.Now - (DateTime)app.lastSync).TotalDays;
            }
            catch (Exception ex)
            {
                LogService.ErrorLogMessage("Failed on GetLastSyncIntervalInDays(). Desc: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Brings the cloud's App, User, Matrix, Nutrient and Eqa tables into the local database:
        /// where the cloud's count or last dates differ from the local ones, the rows created or
        /// updated since the local last dates are downloaded and written by id; rows in the
        /// cloud's trash since the last sync are deleted. Then the App row gets the sync date.
        /// Returns 1 on success, -1 on failure with messageStatus set.
        /// </summary>
        public async Task<int> SyncRemoteToLocal()
        {
            try
            {
                SyncController sync = new SyncController(_userContext, apiBaseAddress, authToken);
                string dbName = System.IO.Path.GetFileNameWithoutExtension(_userContext.dbName);
                // This is read once, before any table is synced, so every trash check below
                // compares against the previous sync and not the one being recorded.
                DateTime? lastSync = _userContext.App.AsNoTracking().FirstOrDefault()?.lastSync;

                // The || chain stops at the first table that fails. Tables synced before it stay
                // saved, because SyncTable saves its own changes.
                if (!await SyncTable<TabApp>(sync, dbName, "TabApp", lastSync)
                    || !await SyncTable<TabUser>(sync, dbName, "TabUser", lastSync)
                    || !await SyncTable<TabMatrix>(sync, dbName, "TabMatrix", lastSync)
                    || !await SyncTable<TabNutrient>(sync, dbName, "TabNutrient", lastSync)
                    || !await SyncTable<TabEqa>(sync, dbName, "TabEqa", lastSync))
                {
                    await LogService.SyncSysLogMessage("Failed on SyncRemoteToLocal(). Desc: " + messageStatus);
                    return -1;
                }

                // This query is tracked, unlike the one above, so that setting lastSync is written
                // by SaveChanges.
                TabApp? app = _userContext.App.FirstOrDefault();
                if (app != null)
                {
                    app.lastSync = DateTime.Now;
                    _userContext.SaveChanges();
                    appActive = app.active;
                    // A null licenseDate counts as ok. Only a licenseDate earlier than createAt
                    // sets appLicenseOk to false.
                    appLicenseOk = !(app.licenseDate != null && app.licenseDate < app.createAt);
                }
                else
                {
                    appActive = null;
                    appLicenseOk = null;
                }
                await LogService.SyncSysLogMessage("Sincronização realizada: " + dbName);
                return 1;
            }
            catch (Exception ex)
            {
                messageStatus = ex.Message;
                await LogService.SyncSysLogMessage("Failed on SyncRemoteToLocal(). Desc: " + messageStatus);
                return -1;
            }
        }

        private async Task<bool> SyncTable<T>(SyncController sync, string dbName, string tableName, DateTime? lastSync) where T : class
        {
            DbSet<T> table = _userContext.Set<T>();
            var request = new Api_CountAndLastUpdated { dbName = dbName, tableName = tableName };
            Api_CountAndLastUpdated remote = await sync.CheckSync(request);
            Api_CountAndLastUpdated local = sync.GetCountLastUpdateLocal(request);
            // A null local means the local read failed and left no message on sync, which is why
            // the fallback text is used.
            if (remote == null || local == null)
            {
                messageStatus = sync.messageStatus ?? "Falha ao ler a tabela local " + tableName;
                return false;
            }

            // A difference in any one of the three values triggers a download. The filter asks
            // only for rows created or updated after the local last dates, not the whole table.
            if (remote.numberOfRegister != local.numberOfRegister || remote.lastCreated != local.lastCreated || remote.lastUpdated != local.lastUpdated)
            {
                var filter = new PaginationFilter { dbName = dbName, createAtFilter = local.lastCreated, updateAtFilter = local.lastUpdated, trashSync = false };
                List<T> rows = await DownloadRows<T>(tableName, filter);
                if (rows == null)
                {
                    return false;
                }
                foreach (T row in rows)
                {
                    // Each synced type must expose a public property named id. Find checks the
                    // tracked entities first, then the database.
                    T existing = table.Find(typeof(T).GetProperty("id").GetValue(row));
                    if (existing != null)
                    {
                        // SetValues copies the cloud's scalar values onto the tracked row,
                        // including its dates. ApplicationDbUser doesn't restamp them on save.
                        _userContext.Entry(existing).CurrentValues.SetValues(row);
                    }
                    else
                    {
                        table.Add(row);
                    }
                }
                _userContext.SaveChanges();
            }

            Api_CountTrash trash = await sync.CheckTrashSync(new Api_CountTrash { dbName = dbName, tableName = tableName });
            if (trash == null)
            {
                messageStatus = sync.messageStatus;
                return false;
            }

            // Trash rows are fetched only when the cloud's trash is not empty and either this
            // account never synced or the newest trash entry is newer than the last sync.
            if (trash.numberOfRegister > 0 && (lastSync == null || trash.lastCreated > lastSync))
            {
                var filter = new PaginationFilter { dbName = dbName, createAtFilter = lastSync, trashSync = true };
                List<T> deleted = await DownloadRows<T>(tableName, filter);
                if (deleted == null)
                {
                    return false;
                }
                foreach (T row in deleted)
                {
                    // A trashed row that is not in the local database is skipped.
                    T existing = table.Find(typeof(T).GetProperty("id").GetValue(row));
                    if (existing != null)
                    {
                        table.Remove(existing);
                    }
                }
                _userContext.SaveChanges();
            }
            return true;
        }

        /// <summary>
        /// All pages of the cloud's rows (or trash rows) of a table that pass the filter; null on
        /// failure with messageStatus set.
        /// </summary>
        private async Task<List<T>> DownloadRows<T>(string tableName, PaginationFilter filter)
        {
            var rows = new List<T>();
            using (var client = new HttpClient())
            {
                // The timeout is ten minutes for each request, not for the whole download.
                client.Timeout = TimeSpan.FromSeconds(600);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
                String pathUri = apiBaseAddress + "/api/OptSpec/OptSpecSyncData?tableName=" + Uri.EscapeDataString(tableName);

                while (true)
                {
                    // The body is rebuilt on each pass because pageNumber changes, and the
                    // caller's filter object is changed along with it.
                    var content = new StringContent(JsonConvert.SerializeObject(filter), Encoding.UTF8, "application/json");
                    using (var response = await client.PostAsync(pathUri, content))
                    {
                        if (response.StatusCode != System.Net.HttpStatusCode.OK)
                        {
                            messageStatus = "Erro code: " + response.StatusCode.ToString();
                            return null;
                        }
                        var page = JsonConvert.DeserializeObject<PagedResponse<List<T>>>(await response.Content.ReadAsStringAsync());
                        rows.AddRange(page.Data);
                        // If the filter starts at page 1 and TotalPages is 3, pages 1, 2 and 3 are
                        // requested. A TotalPages of 0 still costs one request.
                        if (filter.pageNumber >= page.TotalPages)
                        {
                            return rows;
                        }
                        filter.pageNumber++;
                    }
                }
            }
        }
    }
}
