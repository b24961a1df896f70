/*
 * Holds one log record that links an event ID and a user ID to a string value and a timestamp.
 */
using System;

namespace AlraDor.API {
    public class LogRecordDto {
        public int Id { get; set; }
        public int EventId { get; set; }
        public int UserId { get; set; }
        public string Val { get; set; }
        public DateTime LogTime { get; set; }
        public bool Active { get; set; }
    }
}
