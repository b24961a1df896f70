/*
 * Holds token identifiers and an expiry time; the nullable Active flag can be null, true or false.
 */
using System;

namespace AlraDor.API.Dto {
    public class AuthTokenDto {
        public int Id { get; set; }
        public string TokenId { get; set; }
        public string TokenOwnership { get; set; }
        public string VerificationToken { get; set; }
        public DateTime DateExpires { get; set; }
        public bool? Active { get; set; }
    }
}
