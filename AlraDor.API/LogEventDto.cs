/*
 * Holds a log event together with the integer ID of its log type.
 */
namespace AlraDor.API {
    public class LogEventDto {
        public int Id { get; set; }
        public int LogTypeId { get; set; }
        public string EventName { get; set; }
        public bool Active { get; set; }
    }
}
