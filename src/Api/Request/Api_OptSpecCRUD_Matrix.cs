/*
 * Request body for a batch of TabMatrix rows: the rows, the target database, an operation name,
 * and a user id and reason text tied to deletion.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using PowerScan.Models.OptSpec;

namespace PowerScan.Api.Request
{
    public class Api_OptSpecCRUD_Matrix
    {
        [JsonProperty("matrixData")]
        public List<TabMatrix> matrixData;
        [JsonProperty("dbName")]
        public String dbName;
        [JsonProperty("idUserDelete")]
        public uint idUserDelete;
        [JsonProperty("reasonDelete")]
        public String reasonDelete;
        [JsonProperty("operation")]
        public String operation;
    }
}
