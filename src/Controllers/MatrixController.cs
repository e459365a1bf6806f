/*
 * Lists the account's matrices from the local database and sends matrix changes to the cloud.
 * Reads never touch the network. Writes never touch the local database: CrudMatrix posts one
 * matrix, and its result shows up locally only after the next sync downloads it. The messageStatus
 * property carries the reason for the last false result.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using PowerScan.Api.Request;
using PowerScan.Models.OptSpec;
using PowerScan.Services;

namespace PowerScan.Controllers
{
    public class MatrixController
    {
        private ApplicationDbUser _userContext;

        private string apiBaseAddress { get; set; }

        public string authToken { get; set; }
        public string messageStatus { get; set; }

        public MatrixController(ApplicationDbUser userContext, string baseAddress, string token)
        {
            _userContext = userContext;

            // A null address or one shorter than six characters falls back to the built-in default
            // address.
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
        /// The local matrices by name, each with its nutrients.
        /// </summary>
        public List<TabMatrix> GetMatrixList()
        {
            // The rows come back untracked, so editing them and calling SaveChanges on the context
            // writes nothing.
            List<TabMatrix> matrices = _userContext.Matrix.AsNoTracking().OrderBy(p => p.matrixName).ToList();
            foreach (TabMatrix matrix in matrices)
            {
                // This runs one nutrient query for each matrix.
                matrix.TabNutrients = _userContext.Nutrient.AsNoTracking().Where(p => p.idMatrix == matrix.id).OrderBy(p => p.name).ToList();
            }
            return matrices;
        }

        /// <summary>
        /// Sends one matrix, with its nutrient list, to the cloud: operation "insert", "update"
        /// (nutrients left out of the list go to the cloud's trash) or "delete" (to the trash with
        /// the user and reason). The cloud gives the ids; the local database follows at the next
        /// sync. False with messageStatus set on failure.
        /// </summary>
        public async Task<bool> CrudMatrix(string operation, TabMatrix matrix, string reasonDelete, uint idUserDelete)
        {
            try
            {
                // The endpoint takes a list, so the single matrix is wrapped in a one-element
                // list. The database is named by its file name without the extension.
                Api_OptSpecCRUD_Matrix request = new Api_OptSpecCRUD_Matrix
                {
                    matrixData = new List<TabMatrix> { matrix },
                    dbName = System.IO.Path.GetFileNameWithoutExtension(_userContext.dbName),
                    idUserDelete = idUserDelete,
                    reasonDelete = reasonDelete,
                    operation = operation
                };

                using (var client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(300);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                    using (var response = await client.PostAsync(apiBaseAddress + "/api/OptSpec/OptSpecCRUD_Matrix", content))
                    {
                        // Only 200 counts as success. Any other status is turned into a message
                        // and is not logged.
                        switch (response.StatusCode)
                        {
                            case System.Net.HttpStatusCode.OK:
                                return true;
                            case System.Net.HttpStatusCode.Unauthorized:
                                messageStatus = "Não autorizado";
                                return false;
                            case System.Net.HttpStatusCode.BadRequest:
                                messageStatus = "Erro na requisição";
                                return false;
                            default:
                                messageStatus = "Erro code: " + response.StatusCode.ToString();
                                return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only exceptions, such as a timeout or a network failure, are written to the API
                // log.
                messageStatus = ex.Message;
                await LogService.APILogMessage("Failed on CrudMatrix(). Desc: " + messageStatus);
                return false;
            }
        }
    }
}
