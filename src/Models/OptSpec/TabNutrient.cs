/*
 * Entity for table TabNutrient. It is keyed by an id the application supplies and tied to one
 * TabMatrix through the required idMatrix. Its equation collection is not mapped, and
 * displayNutrient pads the id to ten digits before the name, as TabMatrix does.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using PowerScan.Utils;

namespace PowerScan.Models.OptSpec;

[Table("TabNutrient")]
public class TabNutrient:IDateCreateAndUpdated
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public uint id { get; set; }

    [Required]
    public uint idMatrix { get; set; }
    /// <summary>
    /// Cascade delete: removing a matrix also removes its nutrients.
    /// </summary>
    [ForeignKey("idMatrix")]
    [DeleteBehavior(DeleteBehavior.Cascade)]
    public virtual TabMatrix matrix { get; set; }

    public string name { get; set; }
    public string description { get; set; }
    public string obs { get; set; }
    public bool active { get; set; }
    public bool dryMatterCalc { get; set; }
    public bool dryMatterElement { get; set; }
    public DateTime createAt { get; set; }
    public DateTime? updateAt { get; set; }

    [NotMapped]
    public virtual ICollection<TabEqa> tabEqas { get; set; } = new List<TabEqa>();

    [NotMapped]
    public virtual string displayNutrient
    {
        get { return this.id.ToString("D10") + " - " + this.name; }
    }

}
