/*
 * Maps one account entry from JSON, with Newtonsoft names matching the property names: company,
 * API address, database name, port, login credentials and an active flag.
 */
using Newtonsoft.Json;

namespace PowerScan.Api.Request
{
    public class Api_AccountList
    {
        [JsonProperty("id")]
        public int id { get; set; }

        [JsonProperty("companyName")]
        public string companyName { get; set; }
        [JsonProperty("urlApi")]
        public string urlApi { get; set; }
        [JsonProperty("optspecDb")]
        public string optspecDb { get; set; }
        /// <summary>
        /// UInt16 limits the port to 0 through 65535.
        /// </summary>
        [JsonProperty("port")]
        public UInt16 port { get; set; }
        [JsonProperty("username")]
        public string username { get; set; }
        [JsonProperty("pwd")]
        public string pwd { get; set; }
        [JsonProperty("active")]
        public Boolean active { get; set; }
    }
}
