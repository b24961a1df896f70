/*
 * Holds a username and an email; either stays null when unset.
 */
namespace AlraDor.API
{
    public class GetUserParams
    {
        public string Username { get; set; }
        public string Email { get; set; }
    }
}
