/*
 * Holds the application's shared state and wires its controllers together. The constructor opens
 * the configuration database and either seeds it with default settings and a server or loads the
 * saved server address, local accounts, login credentials and reference voltage, and then builds
 * the login controller. ConnectLocalAccount opens one account's user database and creates the
 * feature controllers, which all receive the same API URL and login token. ApiAuthenticate later
 * gets a new token and pushes it into each of those controllers, so it needs a successful
 * ConnectLocalAccount first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using PowerScan.Api.Request;
using PowerScan.Api.Response;
using PowerScan.Properties;
using PowerScan.Services;

namespace PowerScan.Controllers {
    /// <summary>
    /// Other code reads the public fields to learn the state; initSuccess reports whether the
    /// constructor finished without an exception.
    /// </summary>
    public class GlobalController {
        /// <summary>
        /// Controller para comunicação com a base de dados de aplicação.
        /// </summary>
        public ApplicationDbConfig? dbConfigContext;

        /// <summary>
        /// Controller para comunicação com a base de dados do utilizador.
        /// </summary>
        public ApplicationDbUser? dbUserContext;

        /// <summary>
        /// Token recebido da cloud para operações de escrita and leitura.
        /// </summary>
        public string? apiToken { get; set; } = null;
        /// <summary>
        /// apiUrl is always built as apiBaseUrl, a colon, then apiPort, and it stays null when no
        /// server row with id 1 exists.
        /// </summary>
        public string? apiBaseUrl { get; set; } = null;
        public int? apiPort { get; set; } = null;
        public string? apiUrl { get; set; } = null;

        /// <summary>
        /// Timeout de operações remotas na cloud.
        /// </summary>
        public int? apiTimeout { get; set; } = 10;
        /// <summary>
        /// On a newly created database this keeps the empty default object; otherwise it is
        /// replaced by the first Login row or null.
        /// </summary>
        public Login? savedCredentials { get; set; } = new();

        /// <summary>
        /// Versão da aplicação junto com as informações da compilação.
        /// </summary>
        public string appVersion { get; set; } = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// Numero de contas locais carregadas.
        /// </summary>
        public int? accountCount;
        /// <summary>
        /// Null until ConnectLocalAccount succeeds, like the other feature controllers below;
        /// ApiAuthenticate writes the token into each of them.
        /// </summary>
        public fMain mainForm { get; set; } = null;
        public MatrixController matrixController { get; set; } = null;
        public NutrientController nutrientController { get; set; } = null;
        public EqaController eqaController { get; set; } = null;
        public SyncController syncController { get; set; } = null;
        public ScanController scanController { get; set; } = null;
        public AppController appController { get; set; } = null;
        /// <summary>
        /// Filled only when the configuration database already existed; on first run it stays null.
        /// </summary>
        public List<Account>? localAccountsList { get; set; } = null;
        public List<Api_AccountList>? cloudAccountsList{ get; set; } = null;
        public string? localAccountName { get; set; } = null;
        /// <summary>
        /// Reference voltage read from AppConfig id 1, falling back to 4.096 when that row is
        /// missing.
        /// </summary>
        public float scanVref { get; set; }
        public bool initSuccess { get; set; } = false;
        /// <summary>
        /// Set to true on first run and by ConnectLocalAccount when a sync is due.
        /// </summary>
        public bool syncRequest { get; set; } = false;
        public string? syncMessage { get; set; } = null;
        public string? loginMessage { get; set; } = null;
        public LoginController loginController { get; set; } = null;

        /// <summary>
        /// Any exception, such as a port that is not a number, leaves initSuccess false and
        /// loginController unset.
        /// </summary>
        public GlobalController() {
            try {
                dbConfigContext = new();

                // EnsureCreated returns true only when it created the database, so the defaults
                // are written only once.
                if (dbConfigContext.Database.EnsureCreated()) {
                    LogService.SyncSysLogMessage("Nova configuração inicializada. Conf database created.");
                    AppConfig defaultConfigs = new() {
                        id = 1,
                        environment = "Production",
                        checkUpdateDays = 7,
                        syncCheckSecondsInterval = 10,
                        vref = 4.096F,
                        version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()
                    };
                    dbConfigContext.AppConfig.Add(defaultConfigs);
                    //Default server parameters.
                    Server defaultServer = new Server {
                        id = 1,
                        endpoint = "http://api.labcloud.example",
                        port = "7787"
                    };
                    // The URL fields are set from the default server before SaveChanges, so apiUrl
                    // gives the host followed by a colon and port 7787.
                    apiBaseUrl = defaultServer.endpoint;
                    apiPort = int.Parse(defaultServer.port);
                    apiUrl = apiBaseUrl + ':' + apiPort;
                    dbConfigContext.Server.Add(defaultServer);
                    dbConfigContext.SaveChanges();
                    accountCount = 0;
                    scanVref = 4.096F;
                    // A new installation asks for a sync right away.
                    syncRequest = true;
                }
                else {
                    //Read server configs.
                    Server? savedServer = dbConfigContext.Server.AsNoTracking().FirstOrDefault(s => s.id == 1);
                    if (savedServer != null) {
                        apiBaseUrl = savedServer.endpoint;
                        apiPort = int.Parse(savedServer.port);
                        apiUrl = apiBaseUrl + ':' + apiPort;
                    }

                    accountCount = dbConfigContext.Account.AsNoTracking().Count();
                    // Two separate queries give the count and the list.
                    localAccountsList = dbConfigContext.Account.AsNoTracking().ToList();

                    //Read saved credentials on login form.
                    savedCredentials = dbConfigContext.Login.FirstOrDefault();
                    if (savedCredentials != null && savedCredentials.password.Length > 0) {
                        Aes256CryptCsharp.Aes256Crypt decryptPasswords = new("PASSWORD_CIPHER_TOKEN_PLACEHOLDER");
                        savedCredentials.password = decryptPasswords.DecryptString(savedCredentials.password);
                    }
                    AppConfig? savedConfigs = dbConfigContext.AppConfig.AsNoTracking().FirstOrDefault(s => s.id == 1);
                    if (savedConfigs != null) {
                        scanVref = savedConfigs.vref;
                    }
                    else {
                        scanVref = 4.096F;
                    }
                }
                // Built on both branches, with apiUrl possibly null.
                loginController = new(dbConfigContext, apiUrl);
                initSuccess = true;
            }
            catch (Exception excpt) {
                initSuccess = false;
                LogService.ErrorLogMessage("Failed to start global controller. Desc: " + excpt.Message);
            }

        }

        /// <summary>
        /// Returns false when the account name is unknown, its .db file is missing, the database
        /// cannot connect, or anything throws; true only after every controller is built and the
        /// sync state is set.
        /// </summary>
        public bool ConnectLocalAccount(string accountName) {
            try {
                Account? account = dbConfigContext.Account.FirstOrDefault(p => p.accountName == accountName);
                if (account != null) {
                    // The path joins the current directory, the UserdataPath setting, a backslash
                    // and the account's dbName with ".db".
                    if (File.Exists(Directory.GetCurrentDirectory() + Settings.Default.UserdataPath + "\\" + account.dbName + ".db")) {
                        Aes256CryptCsharp.Aes256Crypt decrypt = new("PASSWORD_CIPHER_TOKEN_PLACEHOLDER");
                        // The stored account password is decrypted with the same key that is used
                        // for the saved login password.
                        dbUserContext = new(account.dbName + ".db", decrypt.DecryptString(account.password));
                        if (dbUserContext.Database.CanConnect()) {

                            // The controllers get loginController.authToken as it is now;
                            // ApiAuthenticate replaces it later.
                            matrixController = new MatrixController(dbUserContext, apiUrl, loginController.authToken);
                            nutrientController = new NutrientController(dbUserContext, apiUrl, loginController.authToken);
                            eqaController = new EqaController(dbUserContext, apiUrl, loginController.authToken);
                            syncController = new SyncController(dbUserContext, apiUrl, loginController.authToken);
                            scanController = new ScanController(dbUserContext, apiUrl, loginController.authToken);
                            appController = new AppController(dbUserContext, apiUrl, loginController.authToken);

                            // A null result makes the int cast in the default branch throw, which
                            // the catch turns into a false return.
                            int? lastSync = appController.GetLastSyncIntervalInDays();

                            // -1 and -2 are codes that force a sync. A value of 15 or more forces
                            // one, and smaller values set a countdown message.
                            switch (lastSync) {
                                case -1:
                                    syncMessage = "Sincronize para ajustar erros de configuração do sistema.";
                                    syncRequest = true;
                                    break;

                                case -2:
                                    syncMessage = "Sincronização necessária para ajustar as configurações de nova instalação.";
                                    syncRequest = true;
                                    break;

                                // Exactly 15 days gets its own message, while values above 15 fall
                                // to the preventive-maintenance message in the default branch.
                                case 15:
                                    syncMessage = "Sincronização necessária para continuar.";
                                    syncRequest = true;
                                    break;

                                default:
                                    if ((int)lastSync > 15) {
                                        syncMessage = "Sincronização necessária para manutenção preventiva.";
                                        syncRequest = true;
                                    }
                                    else {
                                        // For example, 3 days since the last sync gives 15 - 3 =
                                        // 12 days left. A negative value other than -1 or -2, such
                                        // as -3, also lands here and gives 18.
                                        int daysToSync = 15 - (int)lastSync;
                                        syncMessage = "Sincronização agendada para " + daysToSync.ToString() + " dias.";
                                        syncRequest = false;
                                    }
                                    break;
                            }
                            return true;
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            catch (Exception excpt) {
                LogService.ErrorLogMessage("ConnectLocalAccount() Failed login into user database. Desc: " + excpt.Message);
                return false;
            }
        }
        /// <summary>
        /// Needs ConnectLocalAccount to have built the controllers and loginController.loggedUser
        /// to be set; otherwise the null access is caught and false is returned.
        /// </summary>
        public async Task<bool> ApiAuthenticate() {
            try {
                Aes256CryptCsharp.Aes256Crypt decrypt = new("PASSWORD_CIPHER_TOKEN_PLACEHOLDER");
                // The version string from reflection has four parts; parts 0, 1 and 3 fill year,
                // month and build, and part 2 is not used.
                string[] appVers = appVersion.Split('.');
                Api_LoginRequest request = new() {
                    email = loginController.loggedUser.mail,
                    password = decrypt.DecryptString(loginController.loggedUser.pwd),
                    appVersionYear = uint.Parse(appVers[0]),
                    appVersionMonth = uint.Parse(appVers[1]),
                    appVersionBuild = uint.Parse(appVers[3])
                };
                // A null response means the login failed, and the login controller's status
                // message is copied into loginMessage for display.
                string? responseLogin = await loginController.GetAuthTokenApi(request);
                if (responseLogin != null) {
                    // Only a token longer than 100 characters is accepted. A shorter non-null
                    // response returns false without setting loginMessage or changing any token.
                    if (responseLogin.Length > 100) {
                        matrixController.authToken = responseLogin;
                        nutrientController.authToken = responseLogin;
                        eqaController.authToken = responseLogin;
                        syncController.authToken = responseLogin;
                        scanController.authToken = responseLogin;
                        appController.authToken = responseLogin;
                        apiToken = responseLogin;
                        return true;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    loginMessage = loginController.loginStatusMessage;
                    return false;
                }
            }
            catch (Exception excpt) {
                LogService.ErrorLogMessage("Failed on ApiAuthenticate(). Desc: " + excpt.Message);
                return false;
            }
        }
    }
}
