// Stand-in for PowerScan's cloud API (the real service can't be had here): a small working
// server with an in-memory store loaded from seed.json. Per account it keeps the users, the App
// (licence) row, matrices, nutrients and equations, and their trash. Tokens are issued at login
// and checked on every call. The licence part always refuses: the App row it serves is inactive
// with a licenseDate before its createAt, whatever the seed says.
//   mono CloudApi.exe [port] [seed file]     (defaults: 7787, seed.json beside the program)
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Aes256CryptCsharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudApi
{
    public class CloudApiServer
    {
        /// <summary>The key that PowerScan encrypts passwords with.</summary>
        private static readonly Aes256Crypt crypt = new Aes256Crypt("PASSWORD_CIPHER_TOKEN_PLACEHOLDER");
        private static readonly string[] syncedTables = { "TabApp", "TabUser", "TabMatrix", "TabNutrient", "TabEqa" };

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();

        /// <summary>The accounts of the seed, each with a "tables" object of row lists.</summary>
        public List<JObject> Accounts { get; }

        public CloudApiServer(int port, string seedFile)
        {
            Accounts = JObject.Parse(File.ReadAllText(seedFile))["accounts"].Cast<JObject>().ToList();
            foreach (JObject account in Accounts)
                foreach (string table in syncedTables)
                {
                    if (account["tables"][table] == null) account["tables"][table] = new JArray();
                    if (account["tables"][table + "_Trash"] == null) account["tables"][table + "_Trash"] = new JArray();
                }
            listener.Prefixes.Add($"http://*:{port}/");
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 7787;
            string seed = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var server = new CloudApiServer(port, seed);
            server.Start();
            Console.WriteLine($"Cloud API stand-in listening on port {port}");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public void Stop() => listener.Close();

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                int status = 200;
                string body;
                try
                {
                    lock (Accounts) status = Handle(context.Request, out body);
                }
                catch (Exception ex)
                {
                    status = 500;
                    body = ex.Message;
                }
                byte[] data = Encoding.UTF8.GetBytes(body ?? "");
                context.Response.StatusCode = status;
                context.Response.ContentType = body != null && (body.StartsWith("{") || body.StartsWith("[") || body.StartsWith("\"")) ? "application/json" : "text/plain";
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        private int Handle(HttpListenerRequest request, out string body)
        {
            string path = request.Url.AbsolutePath;
            JObject input = null;
            if (request.HttpMethod == "POST")
            {
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    input = JObject.Parse(reader.ReadToEnd());
            }

            if (path == "/api/Login/ApiVersion")
            {
                body = JsonConvert.SerializeObject("1.0.0-stand-in");
                return 200;
            }
            if (path == "/api/Login/RequestAuth")
                return RequestAuth(input, out body);

            body = "Unauthorized";
            string auth = request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || !tokens.TryGetValue(auth.Substring(7), out string mail))
                return 401;

            switch (path)
            {
                case "/api/User/GetOptSpecAccountList":
                    body = JsonConvert.SerializeObject(Accounts.Where(a => UserOf(a, mail) != null).Select(a => new
                    {
                        id = (int)a["id"], companyName = (string)a["companyName"], urlApi = request.Url.Scheme + "://" + request.Url.Host, optspecDb = (string)a["optspecDb"],
                        port = request.Url.Port, username = (string)a["optspecDb"], pwd = crypt.EncryptString((string)a["dbPassword"]), active = (bool)a["active"]
                    }));
                    return 200;
                case "/api/User/GetOptSpecUsersList":
                    JObject client = Accounts.FirstOrDefault(a => (string)a["id"] == request.QueryString["clientId"]);
                    if (client == null || UserOf(client, mail) == null)
                        return 401;
                    body = JsonConvert.SerializeObject(Rows(client, "TabUser").Select(r => ServedRow("TabUser", r)));
                    return 200;
            }

            JObject account = Accounts.FirstOrDefault(a => (string)a["optspecDb"] == (string)input?["dbName"]);
            if (account == null || UserOf(account, mail) == null)
            {
                body = "Database not found";
                return 400;
            }
            string tableName = (string)input["tableName"] ?? request.QueryString["tableName"];
            switch (path)
            {
                case "/api/OptSpec/OptSpecSyncCheck":
                case "/api/OptSpec/OptSpecTrashCheck":
                    bool trash = path.EndsWith("TrashCheck");
                    if (!syncedTables.Contains(tableName))
                        return NotFound(tableName, out body);
                    List<JObject> rows = Rows(account, trash ? tableName + "_Trash" : tableName);
                    var check = new JObject
                    {
                        ["dbName"] = account["optspecDb"], ["tableName"] = tableName, ["numberOfRegister"] = rows.Count,
                        ["lastCreated"] = rows.Count == 0 ? null : rows.Max(r => (DateTime)r["createAt"]),
                    };
                    if (!trash) check["lastUpdated"] = rows.Max(r => (DateTime?)r["updateAt"]);
                    body = check.ToString(Formatting.None);
                    return 200;
                case "/api/OptSpec/OptSpecSyncData":
                    if (!syncedTables.Contains(tableName))
                        return NotFound(tableName, out body);
                    return SyncData(account, tableName, input, out body);
                case "/api/OptSpec/OptSpecCRUD_Matrix":
                    return CrudMatrix(account, input, out body);
            }
            body = "Not found";
            return 404;
        }

        private int RequestAuth(JObject login, out string body)
        {
            string mail = (string)login["email"];
            JObject user = Accounts.Select(a => UserOf(a, mail)).FirstOrDefault(u => u != null);
            string password;
            try { password = crypt.DecryptString((string)login["password"]); }
            catch (Exception) { password = null; }
            if (user == null || password != (string)user["pwd"])
            {
                body = "Invalid user or password";
                return 400;
            }
            if ((bool?)user["locked"] == true)
            {
                body = "User account locked";
                return 200;
            }
            if ((bool?)user["expired"] == true)
            {
                body = "User account date expired";
                return 200;
            }
            byte[] random = new byte[480];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(random);
            body = Convert.ToBase64String(random);
            tokens[body] = mail;
            return 200;
        }

        /// <summary>
        /// One page of the rows created after createAtFilter or updated after updateAtFilter (a
        /// null filter sets no bound), or of the trash rows when trashSync is true.
        /// </summary>
        private int SyncData(JObject account, string tableName, JObject filter, out string body)
        {
            DateTime? createAfter = (DateTime?)filter["createAtFilter"];
            DateTime? updateAfter = (DateTime?)filter["updateAtFilter"];
            bool trash = (bool?)filter["trashSync"] == true;
            List<JObject> rows = Rows(account, trash ? tableName + "_Trash" : tableName)
                .Where(r => createAfter == null || (DateTime)r["createAt"] > createAfter
                         || ((DateTime?)r["updateAt"] != null && (updateAfter == null || (DateTime?)r["updateAt"] > updateAfter)))
                .OrderBy(r => (long)r["id"]).ToList();
            int pageNumber = Math.Max(1, (int?)filter["pageNumber"] ?? 1);
            int pageSize = Math.Max(1, (int?)filter["pageSize"] ?? 100000);
            body = new JObject
            {
                ["PageNumber"] = pageNumber, ["PageSize"] = pageSize, ["TotalRecords"] = rows.Count,
                ["TotalPages"] = Math.Ceiling(rows.Count / (double)pageSize), ["Succeeded"] = true,
                ["Data"] = new JArray(rows.Skip((pageNumber - 1) * pageSize).Take(pageSize).Select(r => trash ? r : ServedRow(tableName, r))),
            }.ToString(Formatting.None);
            return 200;
        }

        /// <summary>
        /// insert: new ids for the matrices and their nutrients; update: the matrix and its
        /// nutrient list (new ones inserted, missing ones to the trash); delete: the matrix and its
        /// nutrients (and their equations) to the trash with idUserDelete and reasonDelete.
        /// </summary>
        private int CrudMatrix(JObject account, JObject crud, out string body)
        {
            string operation = (string)crud["operation"];
            var matrices = (JArray)crud["matrixData"];
            var now = DateTime.Now;
            foreach (JObject matrix in matrices.Cast<JObject>())
            {
                JObject stored = Rows(account, "TabMatrix").FirstOrDefault(r => (long)r["id"] == (long)matrix["id"]);
                if (operation != "insert" && stored == null)
                {
                    body = "Matrix not found";
                    return 400;
                }
                var nutrients = ((JArray)matrix["TabNutrients"] ?? new JArray()).Cast<JObject>().ToList();
                switch (operation)
                {
                    case "insert":
                        stored = new JObject { ["id"] = NextId(account, "TabMatrix"), ["createAt"] = now, ["updateAt"] = null };
                        Table(account, "TabMatrix").Add(stored);
                        break;
                    case "update":
                        stored["updateAt"] = now;
                        foreach (JObject old in Rows(account, "TabNutrient").Where(n => (long)n["idMatrix"] == (long)stored["id"]).ToList())
                            if (!nutrients.Any(n => (long)n["id"] == (long)old["id"]))
                                MoveToTrash(account, "TabNutrient", old, crud);
                        break;
                    case "delete":
                        foreach (JObject old in Rows(account, "TabNutrient").Where(n => (long)n["idMatrix"] == (long)stored["id"]).ToList())
                            MoveToTrash(account, "TabNutrient", old, crud);
                        MoveToTrash(account, "TabMatrix", stored, crud);
                        continue;
                    default:
                        body = "Unknown operation";
                        return 400;
                }
                foreach (string field in new[] { "matrixName", "description", "obs", "dryMatter" })
                    stored[field] = matrix[field];
                matrix["id"] = stored["id"];
                foreach (JObject nutrient in nutrients)
                {
                    JObject storedNutrient = Rows(account, "TabNutrient").FirstOrDefault(n => (long)n["id"] == (long)nutrient["id"] && (long)n["idMatrix"] == (long)stored["id"]);
                    if (storedNutrient == null)
                    {
                        storedNutrient = new JObject { ["id"] = NextId(account, "TabNutrient"), ["createAt"] = now, ["updateAt"] = null };
                        Table(account, "TabNutrient").Add(storedNutrient);
                    }
                    else
                    {
                        storedNutrient["updateAt"] = now;
                    }
                    storedNutrient["idMatrix"] = stored["id"];
                    foreach (string field in new[] { "name", "description", "obs", "active", "dryMatterCalc", "dryMatterElement" })
                        storedNutrient[field] = nutrient[field];
                    nutrient["id"] = storedNutrient["id"];
                }
            }
            body = new JObject { ["Data"] = matrices, ["Succeeded"] = true }.ToString(Formatting.None);
            return 200;
        }

        /// <summary>A trash row is created when the row is deleted: its createAt is that moment.</summary>
        private void MoveToTrash(JObject account, string tableName, JObject row, JObject crud)
        {
            if (tableName == "TabNutrient")
                foreach (JObject eqa in Rows(account, "TabEqa").Where(e => (long)e["idNutrient"] == (long)row["id"]).ToList())
                    MoveToTrash(account, "TabEqa", eqa, crud);
            Table(account, tableName).Remove(row);
            var trash = (JObject)row.DeepClone();
            trash["idUserDelete"] = crud["idUserDelete"];
            trash["reasonDelete"] = crud["reasonDelete"];
            trash["createAt"] = DateTime.Now;
            Table(account, tableName + "_Trash").Add(trash);
        }

        private static long NextId(JObject account, string tableName) =>
            Rows(account, tableName).Concat(Rows(account, tableName + "_Trash")).Select(r => (long)r["id"]).DefaultIfEmpty(0).Max() + 1;

        private static JArray Table(JObject account, string tableName) => (JArray)account["tables"][tableName];

        private static List<JObject> Rows(JObject account, string tableName) => Table(account, tableName).Cast<JObject>().ToList();

        private static JObject UserOf(JObject account, string mail) =>
            Rows(account, "TabUser").FirstOrDefault(u => (string)u["mail"] == mail);

        private static int NotFound(string tableName, out string body)
        {
            body = "Unknown table " + tableName;
            return 400;
        }

        /// <summary>
        /// A row as the client gets it: user passwords encrypted, and the App row's licence
        /// refused (inactive, licenseDate before createAt).
        /// </summary>
        private static JObject ServedRow(string tableName, JObject row)
        {
            var served = (JObject)row.DeepClone();
            if (tableName == "TabUser")
                served["pwd"] = crypt.EncryptString((string)row["pwd"]);
            if (tableName == "TabApp")
            {
                served["active"] = false;
                served["licenseDate"] = ((DateTime)row["createAt"]).AddDays(-1);
            }
            return served;
        }
    }
}
