/*
 * Two exception types report camera startup failure, each putting a fixed heading line above the
 * detail. The wrapping constructors add the inner exception's Source, not its message.
 */
using System;


namespace LaserTrainingSystem
{

    public class BaslerCameraInitFailedException : Exception
    {
        public BaslerCameraInitFailedException(string msg) : base("BASLER INIT FAILED\r\n" + msg) { }
        public BaslerCameraInitFailedException(Exception inner) : base("BASLER INIT FAILED\r\n" + inner.Source, inner) { }
    }

    public class USBCameraInitFailedException : Exception
    {
        public USBCameraInitFailedException(Exception inner) : base("USB CAMERA INIT FAILED\r\n" + inner.Source, inner) { }
    }

}
