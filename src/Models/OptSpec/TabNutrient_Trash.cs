/*
 * Nutrient record with a nullable deleting-user id and a deletion reason; it keeps a non-nullable
 * createAt but lacks TabNutrient's two dry-matter flags.
 */
using System;

namespace PowerScan.Models.OptSpec
{
    public class TabNutrient_Trash
    {
        public uint id { get; set; }
        public uint? idUserDelete { get; set; }
        public string reasonDelete { get; set; }
        public uint idMatrix { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string obs { get; set; }
        public bool active { get; set; }
        public DateTime createAt { get; set; }
        public DateTime? updateAt { get; set; }
    }
}
