/*
 * Holds application-wide settings, each with a default: environment name, locking and synchronous
 * mode strings, vref, update and sync check intervals, and version, along with creation and update
 * timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Reflection;
using PowerScan.Utils;

namespace PowerScan
{
    public class AppConfig : IDateCreateAndUpdated
    {
        [Key]
        [DisplayName("ID")]
        public uint id { get; set; }

        [DisplayName("Cadastro")]
        public DateTime createAt { get; set; }

        [DisplayName("Última atualização")]
        public DateTime? updateAt { get; set; }

        [MaxLength(50)]
        [DisplayName("Environment")]
        public string environment { get; set; } = "Production";

        [MaxLength(20)]
        [DisplayName("lockingMode")]
        public string lockingMode { get; set; } = "Locked";

        [MaxLength(20)]
        [DisplayName("Synchronous")]
        public string synchronous { get; set; } = "Set";

        [DisplayName("Vref")]
        public float vref { get; set; } = 4.096f;

        [DisplayName("Check App Update in Days")]
        public int checkUpdateDays { get; set; } = 7;

        [DisplayName("Sync Check in seconds")]
        public int syncCheckSecondsInterval { get; set; } = 60;

        [DisplayName("Version")]
        [MaxLength(50)]
        public string version { get; set; } = Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }
}
