/*
 * Describes a login record holding an id, an email, a password, and creation and update times,
 * with display names and length limits that data-annotation aware code can read.
 */
using PowerScan.Utils;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PowerScan
{
    public class Login : IDateCreateAndUpdated
    {
        /// <summary>
        /// The key is marked as not generated by the database, so code creating a Login must assign
        /// id itself before saving.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None), Key]
        [System.ComponentModel.DisplayName("ID")]
        public uint id { get; set; }

        [System.ComponentModel.DisplayName("Email"), MaxLength(100)]
        public string email { get; set; }

        [System.ComponentModel.DisplayName("Password"), MaxLength(200)]
        public string password { get; set; }

        [System.ComponentModel.DisplayName("Cadastro")]
        public DateTime createAt { get; set; }

        [System.ComponentModel.DisplayName("Última atualização")]
        public DateTime? updateAt { get; set; }
    }
}
