/*
 * Matrix record with a nullable deleting-user id and a deletion reason; unlike TabMatrix it has no
 * dryMatter flag, and createAt is nullable.
 */
using System;

namespace PowerScan.Models.OptSpec
{
    public class TabMatrix_Trash
    {
        public uint id { get; set; }
        public uint? idUserDelete { get; set; }
        public string reasonDelete { get; set; }
        public string matrixName { get; set; }
        public string description { get; set; }
        public string obs { get; set; }
        public DateTime? createAt { get; set; }
        public DateTime? updateAt { get; set; }
    }
}
