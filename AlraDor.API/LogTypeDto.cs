/*
 * Holds a log type ID, the LogType1 string and an Active flag.
 */
namespace AlraDor.API {
    public class LogTypeDto {
        public int Id { get; set; }
        public string LogType1 { get; set; }
        public bool Active { get; set; }
    }
}
