/*
 * Carries a table's row count and its latest creation and update times; CheckSync sends and
 * receives it, and GetCountLastUpdateLocal builds it from the local database.
 */
using Newtonsoft.Json;

namespace PowerScan.Api.Request
{
    public class Api_CountAndLastUpdated
    {
        /// <summary>
        /// These are public fields, which Newtonsoft serializes just as it does properties.
        /// </summary>
        [JsonProperty("dbName")]
        public String dbName;
        [JsonProperty("tableName")]
        public String tableName;
        [JsonProperty("numberOfRegister")]
        public UInt32 numberOfRegister;
        [JsonProperty("lastCreated")]
        public DateTime? lastCreated;
        [JsonProperty("lastUpdated")]
        public DateTime? lastUpdated;
    }

    /// <summary>
    /// Same shape for trash tables but without a last-updated time; CheckTrashSync sends and
    /// receives it.
    /// </summary>
    public class Api_CountTrash
    {
        [JsonProperty("dbName")]
        public string dbName;
        [JsonProperty("tableName")]
        public string tableName;
        [JsonProperty("numberOfRegister")]
        public uint numberOfRegister;
        [JsonProperty("lastCreated")]
        public DateTime? lastCreated;
    }
}
