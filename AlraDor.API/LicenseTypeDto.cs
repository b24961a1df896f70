/*
 * Holds a license type's ID, name and Active flag.
 */
namespace AlraDor.API
{
    public class LicenseTypeDto
    {
        public int Id { get; set; }
        public string LicTypeName { get; set; }
        public bool Active { get; set; }

    }
}
