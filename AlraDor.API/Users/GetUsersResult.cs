/*
 * Returns the status fields plus a list of plain user records.
 */
using System.Collections.Generic;

namespace AlraDor.API.Users {
    public class GetUsersResult : ResultBase {
        public List< UserDto> Users { get; set; }

    }
}
