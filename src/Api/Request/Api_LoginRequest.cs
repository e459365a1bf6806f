/*
 * Login payload sent as JSON: the user's email and password plus the app version split into year,
 * month and build numbers.
 */
using Newtonsoft.Json;


namespace PowerScan.Api.Request;

public class Api_LoginRequest
{
    [JsonProperty("email")]
    public String email { get; set; }
    [JsonProperty("password")]
    public String password { get; set; }
    [JsonProperty("appVersionYear")]
    public uint appVersionYear { get; set; }
    [JsonProperty("appVersionMonth")]
    public uint appVersionMonth { get; set; }
    [JsonProperty("appVersionBuild")]
    public uint appVersionBuild { get; set; }
}
