/*
 * Describes a server connection record with an endpoint URL, an API port kept as text,
 * credentials, and creation and update times, annotated with display names and length limits.
 */
using PowerScan.Utils;
using System;
using System.ComponentModel.DataAnnotations;

namespace PowerScan
{
    public class Server : IDateCreateAndUpdated
    {
        /// <summary>
        /// Unlike Login, this key sets no DatabaseGeneratedOption, so key generation follows the
        /// framework's default rather than being turned off.
        /// </summary>
        [Key]
        [System.ComponentModel.DisplayName("ID")]
        public uint id { get; set; }

        [System.ComponentModel.DisplayName("URL"), MaxLength(200)]
        public string endpoint { get; set; }

        /// <summary>
        /// The port is a string of at most 10 characters, so nothing here checks that it is numeric
        /// or within range.
        /// </summary>
        [System.ComponentModel.DisplayName("API Port"), MaxLength(10)]
        public string port { get; set; }

        [System.ComponentModel.DisplayName("Username"), MaxLength(100)]
        public string userName { get; set; }

        [System.ComponentModel.DisplayName("Password"), MaxLength(100)]
        public string password { get; set; }

        [System.ComponentModel.DisplayName("Cadastro")]
        public DateTime createAt { get; set; }

        [System.ComponentModel.DisplayName("Última atualização")]
        public DateTime? updateAt { get; set; }
    }
}
