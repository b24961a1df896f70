/*
 * Gives subclasses one error-logging helper that joins a message with an optional exception's text
 * and passes the result to LtsErrorLog.
 */
using System;

namespace LaserTrainingSystem
{
    public abstract class LtsBase
    {
        protected void LogErrorMessage(string msg, Exception ex = null )
        {
            try
            {
                var e = msg;
                if (ex != null) 
                {
                    // When ex is given its text follows the original msg.
                    e =  msg + " msg: " + ex.Message;
                }
                LtsErrorLog.LogError(e);
            }
            catch (Exception e2)
            {
                // A failure while logging is itself logged once; an exception from this second
                // call is not caught.
                LtsErrorLog.LogError("LogErrorMessage:" + e2.Message);
            }
        }
    }
}
