/*
 * Holds an auth type name, an integer expiration interval and a nullable Active flag.
 */
using System;

namespace AlraDor.API
{
    public class AuthTypeDto
    {
        public int Id { get; set; }
        public string TypeName { get; set; }
        public int ExpirationInterval { get; set; }
        public Nullable<bool> Active { get; set; }


    }
}
