/*
 * Entity for table TabMatrix. The application supplies the id key; the database does not generate
 * it. updateAt is nullable while createAt is not, and the nutrient collection is not mapped.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using PowerScan.Utils;

namespace PowerScan.Models.OptSpec;

[Table("TabMatrix")]
public class TabMatrix:IDateCreateAndUpdated
{
    
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public uint id { get; set; }
    public string matrixName { get; set; }
    public string description { get; set; }
    public string obs { get; set; }
    public bool dryMatter { get; set; }
    public DateTime createAt { get; set; }
    public DateTime? updateAt { get; set; }

    [NotMapped]
    public virtual ICollection<TabNutrient> TabNutrients { get; set; } = new List<TabNutrient>();

    /// <summary>
    /// Pads the id to ten digits, so id 42 named Soy shows as "0000000042 - Soy".
    /// </summary>
    [NotMapped]
    public virtual string displayMatrix 
    {
        get { return this.id.ToString("D10") + " - " + this.matrixName; }
    }

}
