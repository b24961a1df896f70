/*
 * Holds a role's integer ID and name.
 */
namespace AlraDor.API
{
    public class UserRoleDto
    {
        public int Id { get; set; }
        public string RoleName { get; set; }
    }
}
