/*
 * Holds email, username and password values, and is marked serializable.
 */
using System;

namespace AlraDor.API {
    [Serializable()]
    public class AddUserParams {
        public string Email { get; set; }
        public string Username { get; set; }
        public string Pwd { get; set; }
    }
}
