using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using PowerScan.Utils;

namespace PowerScan.Models.OptSpec;

/// <summary>
/// A user of the account, as the cloud gives it; pwd is kept encrypted.
/// </summary>
[Table("TabUser")]
public class TabUser : IDateCreateAndUpdated
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public uint id { get; set; }
    public string name { get; set; }
    public string mail { get; set; }
    public string pwd { get; set; }
    public string accessLevel { get; set; }
    public bool active { get; set; }
    public DateTime createAt { get; set; }
    public DateTime? updateAt { get; set; }
}
