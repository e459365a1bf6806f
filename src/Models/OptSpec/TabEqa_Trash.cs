/*
 * Holds an equation record together with a deleting user's id and a deletion reason. It keeps the
 * nutrient link, name, abbreviation, unit, optional bias, offset and len, a note, four sbyte
 * settings (snv, dtrend, derivative, smooth), coefficients as one string and an active flag. Both
 * timestamps are nullable.
 */
using PowerScan.Data;
using PowerScan.Utils;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PowerScan.Models.OptSpec;

public class TabEqa_Trash
{
    public uint id { get; set; }
    public uint idUserDelete { get; set; }
    public string reasonDelete { get; set; }
    public uint idNutrient { get; set; }
    public string equationName { get; set; }
    public string abreviation { get; set; }
    public string measureUnit { get; set; }
    public float? bias { get; set; }
    public float? offset { get; set; }
    public uint? len { get; set; }
    public string note { get; set; }
    public sbyte snv { get; set; }
    public sbyte dtrend { get; set; }
    public sbyte derivative { get; set; }
    public sbyte smooth { get; set; }
    public string coeffs { get; set; }
    public bool active { get; set; }
    public DateTime? createAt { get; set; }
    public DateTime? updateAt { get; set; }
}
