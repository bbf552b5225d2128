/*
 * Plain data holder that readCard fills and Program serializes to JSON; HasData and Error mark the
 * outcome, and properties readCard does not set remain null.
 */
using System.IO;

namespace EIDConsoleAppv2
{
    class EIDModel
    {
        /// <summary>
        /// Built once from the system temp directory plus an "EID\" subfolder and shared by all
        /// instances.
        /// </summary>
        public static string tempFolder = Path.GetTempPath() + @"EID\";

        public bool HasData { get; set; }
        public string Error { get; set; }

        public string EIDNumber { get; set; }
        public string Name { get; set; }
        public string NameAr { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Sex { get; set; }
        public string DOB { get; set; }
        public string ResidencyIssue { get; set; }
        public string ResidencyExpiry { get; set; }
        public string NationalityID { get; set; }
        public string Nationality { get; set; }
        public string NationalityArabic { get; set; }
        public string PassportNumber { get; set; }
        public string ResidencyNumber { get; set; }
        public string cardVersion { get; set; }
        public string Photo { get; set; }
        public string Signature { get; set; }
        public string Developed_by { get; set; }
    }
}
