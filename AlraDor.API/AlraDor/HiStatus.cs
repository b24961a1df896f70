namespace AlraDor
{
    /// <summary>
    /// Outcome of an operation: a success flag and a message.
    /// </summary>
    public class HiStatus
    {
        public bool Status { get; private set; }
        public string Message { get; private set; } = string.Empty;

        public HiStatus()
        {
        }

        public HiStatus(bool status, string message)
        {
            SetStatus(status, message);
        }

        public void SetStatus(bool status, string message)
        {
            Status = status;
            Message = message;
        }
    }
}
