/*
 * Handles sign-in in two stages. In the cloud stage, encrypted credentials are posted to a remote
 * API in exchange for a bearer token. In the local stage, an e-mail and password are checked
 * against a per-account user database. The token from GetAuthTokenApi is sent as the bearer header
 * by GetUserAccountList and GetUserList, so it has to be obtained first. AddAccountLocal stores an
 * account in the config database, recreates its user database and fills it with the downloaded
 * users; AuthLocal then works on the user context given through InitUserContext. The login and
 * download methods catch their exceptions and report failure as an empty string, null or false,
 * with the reason in loginStatusMessage.
 */
using PowerScan.Api.Request;
using PowerScan.Api.Response;
using PowerScan.Services;
using Aes256CryptCsharp;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using PowerScan.Models.OptSpec;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using PowerScan.Properties;

namespace PowerScan.Controllers
{
    /// <summary>
    /// Holds the login state that the methods share: the cached token and its time, the cloud and
    /// local login flags, the logged-in user and the last status message.
    /// </summary>
    public class LoginController
    {
        /// <summary>
        /// The per-account user database. It stays null until InitUserContext is called.
        /// AddAccountLocal replaces it with its own context and clears it again once that context
        /// has connected. The network methods set its serverTimeout flag whenever it is present.
        /// </summary>
        private ApplicationDbUser? _userContext;
        private ApplicationDbConfig _configContext;
        public string? loginStatusMessage { get; set; }
        private string apiBaseAddress;
        /// <summary>
        /// One instance both encrypts the password sent to the API and decrypts the stored account
        /// and user passwords.
        /// </summary>
        private Aes256Crypt cryptService;
        private bool loggedCloud;
        private bool loggedLocal;
        public bool IsLoggedInCloud { get { return loggedCloud;} }
        public bool IsLoggedInLocal {  get { return loggedLocal;} }
        public string? authToken { get; set; }
        public TabUser? loggedUser;
        /// <summary>
        /// When the cached token was obtained. GetAuthTokenApi reuses authToken only while this is
        /// set and less than eight hours old.
        /// </summary>
        public DateTime? tokenTime;

        public LoginController(ApplicationDbConfig configContext, string baseAddress)
        {
            _configContext = configContext;
            // A non-null base address shorter than six characters is treated as unusable and
            // replaced by the built-in default API address.
            if(baseAddress?.Length < 6)
            {
                apiBaseAddress = "http://powerscan.api.example";
            }
            else
            {
                apiBaseAddress = baseAddress;
            }
            loggedCloud = false;
            loggedLocal = false;
            authToken = null;
            cryptService = new Aes256Crypt("PASSWORD_CIPHER_TOKEN_PLACEHOLDER");
        }

        public void InitUserContext(ApplicationDbUser context)
        {
            // Must be called before AuthLocal, which returns false without setting a message while
            // no user context is set.
            _userContext = context;
        }

        public async Task<string> GetAuthTokenApi(Api_LoginRequest loginData)
        {
            try
            {
                // The assembly version supplies the version fields the server receives. A missing
                // version aborts through the catch below, which reports the message and returns an
                // empty string.
                string? appVersion = System.Reflection.Assembly.GetExecutingAssembly()?.GetName()?.Version?.ToString();

                if (appVersion == null)
                {
                    throw new Exception("Versão do app não encontrada");
                }

                string[] versionCode = appVersion.Split('.');

                loginData.appVersionYear = uint.Parse(versionCode[0]);
                loginData.appVersionMonth = uint.Parse(versionCode[1]);
                loginData.appVersionBuild = uint.Parse(versionCode[3]);

                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(150);
                    // Cleared at the start of each attempt so that only a failure in this call can
                    // leave the flag set.
                    if (_userContext != null) { _userContext.serverTimeout = false; }
                    //reuse token if still valid
                    if (authToken != null)
                    {
                        // With tokenTime null the difference is null, and the code falls through
                        // to a fresh request. A token stamped 7.5 hours ago is returned without
                        // contacting the server; one 8 hours old is requested again, since 8 is
                        // not below 8.
                        TimeSpan? timeDiff = DateTime.Now - tokenTime;
                        if (timeDiff != null)
                        {
                            if (timeDiff?.TotalHours < 8)
                            {
                                return this.authToken;
                            }
                        }
                    }

                    //------cripto password here -------------
                    loginData.password = cryptService.EncryptString(loginData.password);
                    // The body is the whole request object as JSON, including the version fields
                    // set above and the password already replaced by its encrypted form on the
                    // caller's object.
                    var content = new StringContent(
                            JsonConvert.SerializeObject(loginData), System.Text.Encoding.UTF8, "application/json"
                     );
                    
                    string requestUrl = $"{apiBaseAddress}/api/Login/RequestAuth";

                        using (HttpResponseMessage response = await client.PostAsync(requestUrl, content))
                        {
                            switch (response.StatusCode)
                            {
                                case System.Net.HttpStatusCode.OK:
                                    // loggedCloud is set before the body is read, and cleared
                                    // again below if the body is a lock or expiry notice.
                                    this.loggedCloud = true;

                                    authToken = await response.Content.ReadAsStringAsync();

                                    // A locked or expired notice in an OK response is no token:
                                    // it is dropped and an empty string returned, with the reason
                                    // in loginStatusMessage.
                                    switch (authToken)
                                    {
                                        case "User account locked":
                                            this.loginStatusMessage = "Conta bloqueada. Contate o suporte técnico";
                                            this.loggedCloud = false;
                                            authToken = null;
                                            return string.Empty;

                                        case "User account date expired":
                                            this.loginStatusMessage = "Licença de utilização vencida. Renove o acesso ao sistema";
                                            this.loggedCloud = false;
                                            authToken = null;
                                            return string.Empty;

                                        default:
                                            this.loginStatusMessage = "Autenticação efetuada com sucesso";
                                            break;

                                    }
                                    // Any other body is taken as the token itself and kept in
                                    // authToken for the later bearer requests.
                                    return authToken;

                                // Unauthorized, BadRequest and any other status all throw, so the
                                // catch below turns them into an empty result. Its last branch
                                // sets loginStatusMessage to the exception text, which overwrites
                                // the message set on the next line.
                                case System.Net.HttpStatusCode.Unauthorized:
                                    this.loggedCloud = false;
                                    this.loginStatusMessage = response.Content.ToString() ?? "Não autorizado.";
                                    throw new Exception("Não autorizado");

                                case System.Net.HttpStatusCode.BadRequest:
                                    this.loggedCloud = false;
                                    throw new Exception("Falha na autenticação. Usuário ou senha inválidos.");

                                default:
                                    this.loggedCloud = false;
                                    // The server's response body becomes the exception message,
                                    // and through the catch the status message.
                                    throw new Exception(await response.Content.ReadAsStringAsync());
                            }
                        }
                }
            }
            catch (Exception err)
            {
                // Errors are sorted by their message text. A timeout or a refused connection gets
                // a fixed connection hint and sets the user context's serverTimeout flag. Anything
                // else shows its own message and clears the flag.
                if (err.Message.Contains("HttpClient.Timeout"))
                {
                    this.loginStatusMessage = ("Sem resposta do servidor.\n1. Verifique sua conexão com a internet e tente novamente.\n2. Verifique rede e/ou firewall.");
                    if (_userContext != null) { _userContext.serverTimeout = true; }
                }
                else if (err.Message.Contains("actively refused it"))
                {
                    this.loginStatusMessage = ("Servidor não encontrado. Verifique a conexão com a internet e tente novamente.");
                    if (_userContext != null) { _userContext.serverTimeout = true; }
                }
                else
                {
                    this.loginStatusMessage = err.Message;
                    if (_userContext != null) { _userContext.serverTimeout = false; }
                }
                await LogService.APILogMessage("Failed on GetAuthTokenApi(). Desc: " + this.loginStatusMessage);
                // Callers get an empty string for errors as well as for lock and expiry notices,
                // and only loginStatusMessage tells them apart.
                return string.Empty;
            }
        }

        public async Task<List<Api_AccountList>?> GetUserAccountList()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    string requestUrl = $"{apiBaseAddress}/api/User/GetOptSpecAccountList";
                    // Sends the cached authToken from GetAuthTokenApi, so that call has to succeed
                    // first.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
                    client.Timeout = TimeSpan.FromSeconds(300);

                    if (_userContext != null) { _userContext.serverTimeout = false; }

                    using (HttpResponseMessage response = await client.GetAsync(requestUrl))
                    {
                        switch (response.StatusCode)
                        {
                            case System.Net.HttpStatusCode.OK:
                                var resultjson = await response.Content.ReadAsStringAsync();
                                var userAccountsList = JsonConvert.DeserializeObject<List<Api_AccountList>>(resultjson);
                                // An empty list is reported as null, the same as any non-OK
                                // status. A null result therefore does not separate having no
                                // accounts from a rejected or failed request.
                                if (userAccountsList.Count > 0)
                                {
                                    return userAccountsList;
                                }
                                else
                                {
                                    return null;
                                }

                            case System.Net.HttpStatusCode.Unauthorized:
                                return null;

                            case System.Net.HttpStatusCode.BadRequest:
                                return null;

                            default:
                                return null;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Unlike GetAuthTokenApi, only timeouts are recognised here. Other errors leave
                // serverTimeout as it was set before the request.
                if (err.Message.Contains("HttpClient.Timeout"))
                {
                    loginStatusMessage = ("Sem resposta do servidor.\n1. Verifique sua conexão com a internet e tente novamente.\n2. Verifique rede e/ou firewall.");
                    if (_userContext != null) { _userContext.serverTimeout = true; }
                }
                else
                {
                    loginStatusMessage = err.Message;
                }
                await LogService.APILogMessage(("Failed on GetUserAccountList(). Desc: " + loginStatusMessage));
                return null;
            }
        }

        /// <summary>
        /// Returns true once the account row is saved, even when the user database could not be
        /// reached or no users were downloaded. It returns false only when an exception is thrown,
        /// which is logged.
        /// </summary>
        public async Task<bool> AddAccountLocal(Api_AccountList account)
        {
            try
            {
                //Creates user data directory if not exist
                if (!Directory.Exists(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath)) { Directory.CreateDirectory(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath); }

                //check and backup file if exists
                if (File.Exists(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + $"\\{account.optspecDb}.db"))
                {
                    // An existing file at this path is copied to a timestamped .backup name and
                    // then deleted, so re-adding an account keeps the previous file only as that
                    // backup.
                    File.Copy(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + $"\\{account.optspecDb}.db", (Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + $"\\{account.optspecDb}.db" + $".{DateTime.Now.ToString("dd_MM_yyy_hh_mm_ss")}.backup"));
                    File.Delete(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + $"\\{account.optspecDb}.db");
                }

                //Setting account and user registry

                Account? localAccount = this._configContext.Account.FirstOrDefault(p => p.id == account.id);
                // Upsert by id: an existing row has every field overwritten from the downloaded
                // account, otherwise a new row is added. The password is stored as received, still
                // encrypted, and is decrypted below only to open the user database.
                if (localAccount != null)
                {
                    localAccount.id = (uint)account.id;
                    localAccount.accountName = account.companyName;
                    localAccount.endpoint = account.urlApi;
                    localAccount.dbName = account.optspecDb;
                    localAccount.port = account.port.ToString();
                    localAccount.userName = account.username;
                    localAccount.password = account.pwd;
                    localAccount.active = account.active;

                    this._configContext.Account.Update(localAccount);
                    this._configContext.SaveChanges();
                }
                else
                {
                    Account localAccountAdd = new Account()
                    { id = (uint)account.id, accountName = account.companyName, endpoint = account.urlApi, dbName = account.optspecDb, port = account.port.ToString(), userName = account.username, password = account.pwd, active = account.active };

                    this._configContext.Account.Add(localAccountAdd);
                    this._configContext.SaveChanges();
                }

                string? decryptedPass = this.cryptService.DecryptString(account.pwd);
                // Replaces any context set by InitUserContext, opening the account's database with
                // the decrypted account password.
                this._userContext = new ApplicationDbUser(account.optspecDb + ".db", decryptedPass);
                // EnsureCreated returns true only when it created the database, so the message is
                // logged only for a new database.
                if (this._userContext.Database.EnsureCreated()) { LogService.UserLogMessage("Base de dados inicializada. " + account.optspecDb); }
                if (this._userContext.Database.CanConnect())
                {
                    // GetUserList uses the current authToken, so a cloud login must come first. A
                    // null result, from an empty list or a failed request, leaves the users
                    // already in the database untouched.
                    List<TabUser>? usersResponse = await GetUserList(account.id);
                    if (usersResponse != null)
                    {
                        // All rows are deleted before the downloaded users are added, so the table
                        // ends up holding only the server's list.
                        this._userContext.Database.ExecuteSqlRaw("DELETE FROM TabUser");

                        foreach (var user in usersResponse)
                        {
                            this._userContext.User.Add(user);
                        }
                        this._userContext.SaveChanges();
                    }
                    // The context is disposed and cleared only when the connection check passed,
                    // so AuthLocal needs InitUserContext again afterwards. When CanConnect is
                    // false, the new context stays in _userContext.
                    this._userContext.Dispose();
                    this._userContext = null;
                }

                return true;
            }
            catch (Exception err)
            {
                LogService.ErrorLogMessage("Failed add user account. Desc: " + err.Message);
                return false;
            }
        }

        public List<Account>? GetLocalAccounts()
        {
            // AsNoTracking returns detached entities, so changing them does not alter the config
            // database unless they are attached again. There is no catch here, so a database error
            // reaches the caller.
            return this._configContext.Account.AsNoTracking().ToList();
        }

        //download user list for login methods....
        public async Task<List<TabUser>?> GetUserList(int clientId)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // clientId is appended to the query string as is. The timeout, token header
                    // and result rules otherwise match GetUserAccountList.
                    string requestUrl = $"{apiBaseAddress}" + @"/api/User/GetOptSpecUsersList?clientId=" + clientId;
                    client.Timeout = TimeSpan.FromSeconds(300);

                    if (_userContext != null) { _userContext.serverTimeout = false; }

                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
                    using (HttpResponseMessage response = await client.GetAsync(requestUrl))
                    {
                        switch (response.StatusCode)
                        {
                            case System.Net.HttpStatusCode.OK:
                                var resultjson = await response.Content.ReadAsStringAsync();
                                var userList = JsonConvert.DeserializeObject<List<TabUser>>(resultjson);
                                // An empty list also becomes null here, which AddAccountLocal
                                // treats as leaving the existing users in place.
                                if (userList.Count > 0)
                                {
                                    return userList;
                                }
                                else
                                {
                                    return null;
                                }

                            case System.Net.HttpStatusCode.Unauthorized:
                                return null;

                            case System.Net.HttpStatusCode.BadRequest:
                                return null;

                            default:
                                return null;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // As in GetUserAccountList, only a timeout sets the serverTimeout flag; other
                // errors just pass their message on.
                if (err.Message.Contains("HttpClient.Timeout"))
                {
                    loginStatusMessage = ("Sem resposta do servidor.\n1. Verifique sua conexão com a internet e tente novamente.\n2. Verifique rede e/ou firewall.");
                    if (_userContext != null) { _userContext.serverTimeout = true; }
                }
                else
                {
                    loginStatusMessage = err.Message;
                }
                await LogService.APILogMessage(("Failed on GetUserList(). Desc: " + loginStatusMessage));
                return null;
            }
        }

        //local login against the user database
        public bool AuthLocal(string email, string password, bool saveLogin, bool syncApp)
        {
            // Without a user context the method returns false and leaves loginStatusMessage
            // unchanged.
            try
            {
                if (this._userContext != null)
                {
                    // The user is found by exact e-mail match. The stored password is then
                    // decrypted and compared with the typed one as plain text, with no network
                    // call.
                    var user = this._userContext.User.AsNoTracking().FirstOrDefault(p => p.mail == email);
                    if (user == null)
                    {
                        this.loginStatusMessage = "Usuário não encontrado na base de dados. Sincronize e tente novamente ou contate o suporte.";
                        return false;
                    }
                    if(this.cryptService.DecryptString(user.pwd) == password)
                    {
                        this.loggedUser = user;
                        this.loggedLocal = true;

                        // The saved login is a single row with id 1, so remembering a login
                        // replaces any earlier one. It keeps the encrypted password from the user
                        // row, not the typed text.
                        var savedLogin = _configContext.Login.FirstOrDefault(p => p.id == 1);
                        if(saveLogin)
                        {
                            if (savedLogin != null)
                            {
                                savedLogin.email = email;
                                savedLogin.password = user.pwd;
                                _configContext.Login.Entry(savedLogin).State = EntityState.Modified;
                                _configContext.SaveChanges();
                            }
                            else
                            {
                                Login loginAdd = new Login() { id = 1, email = email, password = user.pwd };
                                _configContext.Login.Add(loginAdd);
                                _configContext.SaveChanges();
                            }
                        }
                        else
                        {
                            // Declining to save forgets the stored login only when it belongs to
                            // this e-mail, so logging in as another user leaves the stored one in
                            // place.
                            if (savedLogin != null)
                            {
                                if (savedLogin.email == email)
                                {
                                    _configContext.Login.Entry(savedLogin).State = EntityState.Deleted;
                                    _configContext.SaveChanges();
                                }
                            }
                        }

                        // The saved-login step above has already run, so a login rejected here for
                        // its license still updates or removes the saved login. The license is
                        // read from the first App row and is not checked at all when syncApp is
                        // true or no App row exists.
                        var loggedApp = _userContext?.App.FirstOrDefault();
                        if (loggedApp != null && !syncApp)
                        {
                            // A license date earlier than the creation date counts as expired:
                            // licenseDate one day before createAt fails, one day after passes. A
                            // null licenseDate or null active skips that check.
                            if(loggedApp.licenseDate != null && loggedApp.licenseDate < loggedApp.createAt)
                            {
                                this.loggedLocal = false;
                                this.loggedUser = null;
                                this.loginStatusMessage = "Licença de acesso vencida. Contate o suporte Fabrikam para renovar.";
                                return false;
                            }
                            else if(loggedApp.active != null && loggedApp.active == false) 
                            {
                                this.loggedLocal = false;
                                this.loggedUser = null;
                                this.loginStatusMessage = "Licença de acesso indisponível. Contate o suporte técnico.";
                                return false;
                            }
                        }
                        // True here means the password matched and no license check failed.
                        // loggedUser and loggedLocal were set before the license checks and are
                        // reset when one fails.
                        return true;
                    }
                    else
                    {
                        this.loginStatusMessage = "Falha na autentiação. Verifique o e-mail e/ou senha.";
                        this.loggedUser = null;
                        this.loggedLocal = false;
                        return false;
                    }
                }
                return false;
            }
            catch(Exception err)
            {
                // Any exception, such as a schema that does not match the database, is logged and
                // reported with a hint to check the version and sync. loggedLocal is cleared.
                LogService.UserLogMessage("LoginController: AuthLocal()>Failed login into user database. Desc: " + err.Message);
                this.loginStatusMessage = "Falha na autenticação. Verifique a versão do sistema e sincronização.";
                this.loggedLocal = false;
                return false;
            }
        }

        public bool RemoveLocalAccount(int accountId)
        {
            // Moves the account's database file aside as a timestamped .deleted copy, then deletes
            // the account's row from the config database.
            try
            {
                var account = _configContext.Account.FirstOrDefault(p => p.id == accountId);
                if (account != null)
                {
                    // A missing file is not an error; the row is still deleted.
                    if (File.Exists(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + "\\" + account.dbName + ".db"))
                    {
                        File.Copy(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + "\\" + account.dbName + ".db",
                            Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + "\\" + account.dbName + ".db" + "." + DateTime.Now.ToString("dd_MM_yyy_hh_mm_ss") + ".deleted");
                        File.Delete(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + "\\" + account.dbName + ".db");
                    }
                    _configContext.Account.Entry(account).State = EntityState.Deleted;
                    // True only when the row deletion was saved. An unknown id returns false with
                    // nothing logged; an exception is logged before false is returned.
                    if (_configContext.SaveChanges() > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception err)
            {
                LogService.ErrorLogMessage("Failed remove user account. Desc: " + err.Message);
                return false;
            }
        }
    }
}
