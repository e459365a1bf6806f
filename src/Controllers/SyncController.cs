/*
 * Talks to the remote sync API over HTTP and reads matching counts from the local database.
 * CheckSync and CheckTrashSync post a table's count request as JSON with a bearer token.
 * GetAPIVersion fetches the server version. GetCountLastUpdateLocal finds an entity type by table
 * name through reflection and reads its row count and latest dates. Besides their return values,
 * the HTTP methods share two outputs: messageStatus holds the last error text, and the user
 * context's serverTimeout flag is reset before each request is sent and set again when the server
 * cannot be reached.
 */
using PowerScan.Api.Request;
using Aes256CryptCsharp;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Text;
using PowerScan.Services;
using System.Collections.Generic;
using PowerScan.Models.OptSpec;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using PowerScan.Utils;
using System;
using System.ComponentModel.Design.Serialization;
using System.Threading.Tasks;

namespace PowerScan.Controllers
{
    public class SyncController
    {
        /// <summary>
        /// Shared database context. The HTTP methods write its serverTimeout flag, and
        /// GetCountLastUpdateLocal queries its database.
        /// </summary>
        private ApplicationDbUser _userContext;

        /// <summary>
        /// Root of every request URI; each method appends its endpoint path to it.
        /// </summary>
        private string apiBaseAddress { get; set; }

        private Aes256Crypt cryptService;

        /// <summary>
        /// Sent as the bearer token by CheckSync and CheckTrashSync; GetAPIVersion sends no
        /// authorization header.
        /// </summary>
        public string authToken { get; set; }
        /// <summary>
        /// Last failure text from any method here. Nothing clears it on success, so it is only
        /// meaningful after a null or failed result.
        /// </summary>
        public string messageStatus { get; set; }

        public List<TabEqa> eqaListCrud { get; set; }

        public SyncController(ApplicationDbUser userContext, string baseAddress, string token)
        {
            _userContext = userContext;

            if (baseAddress == null || baseAddress.Length < 6)
            {
                apiBaseAddress = "http://powerscan.api.example";
            }
            else
            {
                apiBaseAddress = baseAddress;
            }

            authToken = token;
            cryptService = new Aes256Crypt("REPLACE_WITH_32_CHAR_AES256_KEY!");
        }

        /// <summary>
        /// Returns the server's count and latest dates for the request's table. It returns null on
        /// a missing name, a non-OK status or any exception, with the reason in messageStatus. A
        /// null request throws inside the try, so it also ends as null with the exception text.
        /// </summary>
        public async Task<Api_CountAndLastUpdated> CheckSync(Api_CountAndLastUpdated request)
        {
            try
            {
                if (String.IsNullOrEmpty(request.dbName))
                {
                    messageStatus = "Database name missing.";
                    return null;
                }

                if (String.IsNullOrEmpty(request.tableName))
                {
                    messageStatus = "Table name missing.";
                    return null;
                }

                // A new client is made for each call; its 600-second timeout surfaces as an
                // exception that the catch below handles.
                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(600);

                    // Cleared before the request so that an earlier timeout does not linger when
                    // this call succeeds or gets an HTTP error.
                    _userContext.serverTimeout = false;

                    String pathUri = apiBaseAddress + "/api/OptSpec/OptSpecSyncCheck";
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);

                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                    using (var response = await client.PostAsync(pathUri, content))
                    {
                        // Only 200 yields data; 401, 400 and every other status set their own
                        // status text and return null.
                        switch (response.StatusCode)
                        {
                            case System.Net.HttpStatusCode.OK:
                                {
                                    string responseBody = await response.Content.ReadAsStringAsync();
                                    return JsonConvert.DeserializeObject<Api_CountAndLastUpdated>(responseBody);
                                }
                            case System.Net.HttpStatusCode.Unauthorized:
                                {
                                    messageStatus = "Não autorizado";
                                    return null;
                                }
                            case System.Net.HttpStatusCode.BadRequest:
                                {
                                    messageStatus = "Erro na requisição";
                                    return null;
                                }
                            default:
                                {
                                    messageStatus = "Erro code: " + response.StatusCode.ToString();
                                    return null;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are classified by exception message text. A timeout or a refused
                // connection marks the server unreachable; anything else keeps the flag false and
                // passes the raw message through.
                if (ex.Message.Contains("HttpClient.Timeout"))
                {
                    messageStatus = "Sem resposta do servidor.\n1. Verifique sua conexão com a internet e tente novamente.\n2. Verifique rede e/ou firewall.";
                    _userContext.serverTimeout = true;
                }
                else if (ex.Message.Contains("actively refused it"))
                {
                    messageStatus = "Servidor não encontrado. Verifique a conexão com a internet e tente novamente.";
                    _userContext.serverTimeout = true;
                }
                else
                {
                    messageStatus = ex.Message;
                    _userContext.serverTimeout = false;
                }

                // Logged after classification, so the log holds the same text the caller sees in
                // messageStatus.
                await LogService.APILogMessage("Failed on CheckSync(). Desc: " + messageStatus);
                return null;
            }
        }

        /// <summary>
        /// Same flow as CheckSync against the trash check endpoint, with a 300-second timeout and
        /// an Api_CountTrash result.
        /// </summary>
        public async Task<Api_CountTrash> CheckTrashSync(Api_CountTrash request)
        {
            try
            {
                if (String.IsNullOrEmpty(request.dbName))
                {
                    messageStatus = "Database name missing.";
                    return null;
                }

                if (String.IsNullOrEmpty(request.tableName))
                {
                    messageStatus = "Table name missing.";
                    return null;
                }

                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(300);

                    _userContext.serverTimeout = false;

                    String pathUri = apiBaseAddress + "/api/OptSpec/OptSpecTrashCheck";
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);

                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                    using (var response = await client.PostAsync(pathUri, content))
                    {
                        switch (response.StatusCode)
                        {
                            case System.Net.HttpStatusCode.OK:
                                {
                                    string responseBody = await response.Content.ReadAsStringAsync();
                                    return JsonConvert.DeserializeObject<Api_CountTrash>(responseBody);
                                }
                            case System.Net.HttpStatusCode.Unauthorized:
                                {
                                    messageStatus = "Não autorizado";
                                    return null;
                                }
                            case System.Net.HttpStatusCode.BadRequest:
                                {
                                    messageStatus = "Erro na requisição";
                                    return null;
                                }
                            default:
                                {
                                    messageStatus = "Erro code: " + response.StatusCode.ToString();
                                    return null;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("HttpClient.Timeout"))
                {
                    messageStatus = "Sem resposta do servidor.\n1. Verifique sua conexão com a internet e tente novamente.\n2. Verifique rede e/ou firewall.";
                    _userContext.serverTimeout = true;
                }
                else if (ex.Message.Contains("actively refused it"))
                {
                    messageStatus = "Servidor não encontrado. Verifique a conexão com a internet e tente novamente.";
                    _userContext.serverTimeout = true;
                }
                else
                {
                    messageStatus = ex.Message;
                    _userContext.serverTimeout = false;
                }

                await LogService.APILogMessage("Failed on CheckTrashSync(). Desc: " + messageStatus);
                return null;
            }
        }

        /// <summary>
        /// Get list last updated and number of register
        /// </summary>
        public Api_CountAndLastUpdated GetCountLastUpdateLocal(Api_CountAndLastUpdated request)
        {
            // Any exception, such as an entity that has no updateAt property, ends as null.
            try
            {
                // If the local database cannot be reached, the method returns null without
                // throwing.
                if (!_userContext.Database.CanConnect())
                {
                    return null;
                }


               // Takes the first DbSet property of the context only to learn the namespace the
               // entity classes live in.
               PropertyInfo dbSetProperty = _userContext.GetType().GetProperties()
            .FirstOrDefault(p => p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>));

        if (dbSetProperty == null)
        {
            return null;
        }

        // Get the DbSet Type
        Type dbSetType = dbSetProperty.PropertyType.GetGenericArguments()[0];

        // Builds the entity type from that namespace plus tableName. If TabMatrix lives in that
        // namespace and tableName is "TabMatrix", this resolves TabMatrix. An unknown or null name
        // gives no type, and the method returns null.
        Type entityType = Type.GetType($"{dbSetType.Namespace}.{request.tableName}");

        if (entityType is not null)
        {

            // Picks the context's parameterless generic Set method and binds it to the entity
            // type; if that match is not unique, Single throws and the catch returns null.
            MethodInfo setMethod = _userContext.GetType().GetMethods()
                .Single(m => m.Name == "Set" && m.GetParameters().Length == 0 && m.ReturnType.GetGenericArguments().Count() == 1)
                .MakeGenericMethod(entityType);

            dynamic dbSet = setMethod.Invoke(_userContext, null);

            // IQueryable<T> is covariant, so a set of any entity class passes this check as
            // IQueryable<object>.
            if (dbSet is IQueryable<object> queryableDbSet)
            {

                int numberOfRegister = queryableDbSet.GetTotalRegisterCount();

                DateTime? lastUpdated = null;
                DateTime? lastCreated = null;

                // An empty table returns a count of 0 with both dates null.
                if (numberOfRegister > 0)
                {

                    // TabMatrix, TabNutrient and TabScan declare updateAt as DateTime?, so they
                    // take this branch; a non-nullable updateAt is read through the creation-date
                    // helper instead.
                    if (Nullable.GetUnderlyingType(entityType.GetProperty("updateAt").PropertyType) is not null)
                    {
                        lastUpdated = queryableDbSet.GetLastUpdateDateTimeValue(entityType, "updateAt");
                    }
                    else
                    {
                        lastUpdated = queryableDbSet.GetLastCreateDateTimeValue(entityType
                                                                              , "updateAt");
                    }

                    lastCreated = queryableDbSet.GetLastCreateDateTimeValue(entityType
                                                                              , "createAt");
                }

                // The int count is cast to uint, and the database and table names are echoed from
                // the request.
                return new Api_CountAndLastUpdated
                {
                    dbName = request.dbName,
                    lastUpdated = lastUpdated,
                    lastCreated = lastCreated,
                    numberOfRegister = (uint)numberOfRegister,
                    tableName = request.tableName
                };

            }

            return null;
        }

        return null;


            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// On success, returns "API Version: " plus the response body with double quotes removed,
        /// so a quoted body "x" becomes "API Version: x". Every failure returns messageStatus
        /// instead of null, so callers always get a string.
        /// </summary>
        public async Task<String> GetAPIVersion()
        {
            try
            {
               using (var client = new HttpClient())
                {
                    // Configurate time of timeout for response if server not response
                    client.Timeout = TimeSpan.FromSeconds(300);

                    _userContext.serverTimeout = false;

                    String pathUri = apiBaseAddress + "/api/Login/ApiVersion";

                    // No authorization header is set for this request.
                    using (var response = await client.GetAsync(pathUri))
                    {
                        switch (response.StatusCode)
                        {
                            case System.Net.HttpStatusCode.OK:
                                {
                                    string resBody = await response.Content.ReadAsStringAsync();
                                    return "API Version: " + resBody.Replace("\"","");
                                }
                            case System.Net.HttpStatusCode.Unauthorized:
                                {
                                    // Non-OK statuses are thrown, so the catch below builds
                                    // messageStatus from their text with the "API Status: "
                                    // prefix.
                                    throw new Exception("Não autorizado");
                                }
                            case System.Net.HttpStatusCode.BadRequest:
                                {
                                    throw new Exception("Erro na requisição. BadRequest.");
                                }
                            default:
                                {
                                    throw new Exception("Erro code " + response.StatusCode.ToString());
                                }
                        }
                    }
                }
            }catch (Exception ex)
            {
                // Same classification by message text as the other HTTP methods, with shorter
                // status texts.
                if (ex.Message.Contains("HttpClient.Timeout"))
                {
                    messageStatus = "API Status: Timeout...";
                    _userContext.serverTimeout = true;
                }
                else if (ex.Message.Contains("actively refused it"))
                {
                    messageStatus = "Servidor não encontrado.";
                    _userContext.serverTimeout = true;
                }
                else
                {
                    messageStatus = "API Status: " + ex.Message;
                    _userContext.serverTimeout = false;
                }

                await LogService.APILogMessage("Failed on GetAPIVersion(). Desc: " + messageStatus);

                return messageStatus;

            }
        }
    }
}
