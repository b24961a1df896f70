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
                    // When ex is given the original msg is dropped and only the exception text is
                    // logged.
                    e =  "msg: " + ex.Message;
                }
                LtsErrorLog.LogError(e);
            }
            catch (Exception e2)
            {
                LtsErrorLog.LogError("LogErrorMessage:" + e2.Message);
            }
        }
    }
}
