/*
 * Entity for table TabScan: one scan owned by a required user and optionally linked to a matrix,
 * with spectra, predictions and fit statistics stored as text columns. Unmapped typed models sit
 * beside those columns, and the Serialized properties convert between the typed models and JSON.
 * Those properties read and write only the typed models, never the stored columns, so any copying
 * between the two happens outside this class.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using PowerScan.Data;
using PowerScan.Utils;
using Newtonsoft.Json;

namespace PowerScan.Models.OptSpec;

[Table("TabScan")]
public class TabScan:IDateCreateAndUpdated
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public uint id { get; set; }
    
    [Required]
    public uint idUser { get; set; }
    [ForeignKey("idUser")]
    public virtual TabUser user { get; set; }
    
    public uint? idMatrix { get; set; }
    /// <summary>
    /// SetNull: deleting the matrix keeps the scan and clears its idMatrix.
    /// </summary>
    [ForeignKey("idMatrix")]
    [DeleteBehavior(DeleteBehavior.SetNull)]
    public virtual TabMatrix matrix { get; set; }

    public DateTime datetime { get; set; }
    
    public string? name { get; set; }
    public string? note { get; set; }
    public string? rawSpectra { get; set; }
    public string? predictedData { get; set; }
    public string? fitStats { get; set; }
    public string deviceSerialNo { get; set; }
    public bool syncStatus { get; set; }
    public bool importedSpectra { get; set; }
    public DateTime createAt { get; set; }
    public DateTime? updateAt { get; set; }

    [NotMapped]
    public virtual List<RawSpectra>? spectraData { get; set; }
    [NotMapped]
    public virtual List<PredictedData>? predictModel { get; set; }
    [NotMapped]
    public virtual FitStats? fitResultModel { get; set; }

    /// <summary>
    /// The getter turns a null model into the JSON text "null"; the setter treats null or empty
    /// text as no data and leaves the model null.
    /// </summary>
    [NotMapped]
    public string? SerializedScanSpectra
    {
        get { return JsonConvert.SerializeObject(spectraData, Formatting.None); }
        set { spectraData = !string.IsNullOrEmpty(value) ? JsonConvert.DeserializeObject<List<RawSpectra>>(value) : null; }
    }

    [NotMapped]
    public string? SerializedPredictedData
    {
        get { return JsonConvert.SerializeObject(predictModel, Formatting.None); }
        set { predictModel = !string.IsNullOrEmpty(value) ? JsonConvert.DeserializeObject<List<PredictedData>>(value) : null; }
    }

    [NotMapped]
    public string? SerializedFitResult
    {
        get { return JsonConvert.SerializeObject(fitResultModel, Formatting.None);}
        set { fitResultModel = !string.IsNullOrEmpty(value) ? JsonConvert.DeserializeObject<FitStats>(value) : null; }
        
    }
}
