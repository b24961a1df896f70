/*
 * Holds a serial number, email and integer product ID, and is marked serializable.
 */
using System;

namespace AlraDor.API
{
    [Serializable()]
    public class ActivateLicenseParam
    {
        public string SerialNumber { get; set; }
        public string Email { get; set; }
        public int ProductID { get; set; }
    }
}
