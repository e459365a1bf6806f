/*
 * Stores one account's connection settings (endpoint, database, API port, credentials), an active
 * flag and a license validity date, using attributes to set how each field is validated, labelled
 * and serialized to JSON.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using PowerScan.Utils;

namespace PowerScan
{
    public class Account : IDateCreateAndUpdated
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [DisplayName("ID")]
        public uint id { get; set; }

        [Required]
        [DisplayName("Ativo")]
        public bool active { get; set; } = true;

        [Required]
        [MaxLength(100)]
        [DisplayName("Nome")]
        public required string accountName { get; set; }

        [MaxLength(200)]
        [DisplayName("URL")]
        public string endpoint { get; set; }

        [MaxLength(100)]
        [DisplayName("Database")]
        public string dbName { get; set; }

        [MaxLength(10)]
        [DisplayName("API Port")]
        public string port { get; set; }

        [MaxLength(100)]
        [DisplayName("Username")]
        public string userName { get; set; }

        [MaxLength(100)]
        [DisplayName("Password")]
        public string password { get; set; }

        /// <summary>
        /// The pattern expects month, then day, then a two- or four-digit year, separated by '.',
        /// '/' or '-'. DisplayFormat shows the date day first.
        /// </summary>
        [RegularExpression(@"^([0]?[0-9]|[1][0-2])[.\/-]([0]?[1-9]|[1|2][0-9]|[3][0|1])[.\/-]([0-9]{4}|[0-9]{2})$", ErrorMessage = "Formato de data inválido")]
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}", ApplyFormatInEditMode = true)]
        [JsonConverter(typeof(DateOnlyConverter))]
        [DisplayName("Validade")]
        public DateOnly licenseDate { get; set; }

        [DisplayName("Cadastro")]
        public DateTime createAt { get; set; }

        [DisplayName("Última atualização")]
        public DateTime? updateAt { get; set; }
    }
}
