/*
 * Scan record plus a nullable deleting-user id and a deletion reason, keeping the user navigation.
 * Its spectra, prediction and fit data stay as raw strings with no typed models, it has no
 * importedSpectra flag, and both timestamps are nullable.
 */
using System;

namespace PowerScan.Models.OptSpec
{
    public class TabScan_Trash
    {
        public uint id { get; set; }
        
        public uint idUser { get; set; }
        public uint? idUserDelete { get; set; }
        public string reasonDelete { get; set; }
        public virtual TabUser user { get; set; }

        public uint? idMatrix { get; set; }
        public DateTime datetime { get; set; }
        public string name { get; set; }
        public string note { get; set; }
        public string rawSpectra { get; set; }
        public string predictedData { get; set; }
        public string fitStats { get; set; }
        public string deviceSerialNo { get; set; }
        public bool syncStatus { get; set; }
        public DateTime? createAt { get; set; }
        public DateTime? updateAt { get; set; }
    }
}
