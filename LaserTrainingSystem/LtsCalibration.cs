/*
 * Works out a shooter's aim offset and holds it in static state shared by the whole app.
 * NewCalibration clears the offset and opens a buffer, and SetCalibrationPoint fixes the reference
 * mark. AddCalibrationPoint collects detected shots until the buffer is full, then averages their
 * gaps to the mark. Every change to the offset, whether computed, moved by hand or loaded by
 * InitOffset, goes through SetOffset. SetOffset writes the offset into LtsParameters and raises
 * the offset-changed event.
 */
using System;
using System.Linq;

namespace LaserTrainingSystem
{
    /// <summary>
    /// Averages the gap between a set aiming point and CALIBRATION_HITS detected shots to get an
    /// aim offset.
    /// </summary>
    public static class LtsCalibration
    {
        /// <summary>
        /// Sets both the buffer size and the shot count that ends collection.
        /// </summary>
        const int CALIBRATION_HITS = 5;
        static bool Calibrating { get; set; }
        static LaserHitPoint CalibrationPoint { get; set; }
        static LaserHitPoint[] CalibrationPoints { get; set; }
        /// <summary>
        /// Kept as double, but every write comes from an int and the adjusters cast back to int, so
        /// these only ever hold whole numbers.
        /// </summary>
        static double mOffsetX = 0;
        static double mOffsetY = 0;
        static int CalibrationPointsCount { get; set; }

        public static event EventHandler<EventArgs> OnNewCalibrationEvent;
        public static event EventHandler<EventArgs> OnCalibrationStoppedEvent;
        public static event EventHandler<EventArgs> OnCalibrationDoneEvent;
        public static event EventHandler<EventArgs> OnCalibrationPointSetEvent;
        public static event EventHandler<EventArgs> OnCalibrationOffsetChangedEvent;
        static void OnCalibrationDone(EventArgs e)
        {
            // The offset is computed before the done event fires, so handlers already read the new
            // OffsetX and OffsetY.
            CountCalibrationOffset();
            OnCalibrationDoneEvent?.Invoke(null, e);
        }
        static void OnCalibrationOffsetChanged(EventArgs e)
        {
            OnCalibrationOffsetChangedEvent?.Invoke(null, e);
        }
        static void OnCalibrationPointSet(EventArgs e)
        {
            OnCalibrationPointSetEvent?.Invoke(null, e);
        }
        static void OnNewCalibration(EventArgs e)
        {
            OnNewCalibrationEvent?.Invoke(null, e);
        }
        static void OnCalibrationStopped(EventArgs e)
        {
            OnCalibrationStoppedEvent?.Invoke(null, e);
        }


        public static double OffsetX
        {
            get { return mOffsetX; }
        }
        public static double OffsetY
        {
            get { return mOffsetY; }
        }

        /// <summary>
        /// Resets the offset to zero at once, which is also persisted, so an interrupted
        /// calibration leaves no offset.
        /// </summary>
        public static void NewCalibration()
        {
            // SetOffset raises the offset-changed event before the new-calibration event. If
            // SetCalibrationPoint is never called, the reference mark stays at (0, 0).
            Calibrating = true;
            CalibrationPointsCount = 0;
            CalibrationPoints = new LaserHitPoint[CALIBRATION_HITS];
            CalibrationPoint = new LaserHitPoint(0, 0);
            SetOffset(0, 0);
            OnNewCalibration(new EventArgs());
        }
        public static void StopCalibration()
        {
            // The event fires while the session state is still in place. Unlike ClearCalibration,
            // the offset is not reset here.
            OnCalibrationStopped(new EventArgs());
            Calibrating = false;
            CalibrationPointsCount = 0;
            CalibrationPoints = null;
            CalibrationPoint = null;
        }
        public static void ClearCalibration()
        {
            Calibrating = false;
            CalibrationPointsCount = 0;
            CalibrationPoints = null;
            CalibrationPoint = null;
            SetOffset(0, 0);
        }

        public static void InitOffset()
        {
            // LtsParameters.InitParameters must have run, or these reads dereference a null
            // parameter store.
            int x = LtsParameters.GetParam(AppParametersEnum.CalibrationOffsetX).ValueInt();
            int y = LtsParameters.GetParam(AppParametersEnum.CalibrationOffsetY).ValueInt();
            SetOffset(x, y);
        }
        public static void SetCalibrationPoint(int x, int y)
        {
            CalibrationPoint = new LaserHitPoint(x, y);
            OnCalibrationPointSet(new EventArgs());
        }

        public static void MoveOffsetX(int xvalue)
        {
            // Adds to the current value: an X offset of 10 moved by -3 becomes 7, and Y is
            // unchanged.
            SetOffset((int)mOffsetX + xvalue, (int)mOffsetY);
        }
        public static void MoveOffsetY(int yvalue)
        {
            SetOffset((int)mOffsetX, (int)mOffsetY + yvalue);
        }
        public static void SetOffsetX(int x)
        {
            SetOffset(x, (int)mOffsetY);
        }
        public static void SetOffsetY(int y)
        {
            SetOffset((int)mOffsetX, y);
        }

        /// <summary>
        /// Every change is written to the settings, so the offset survives a restart only once the
        /// settings are saved.
        /// </summary>
        public static void SetOffset(int x, int y)
        {
            mOffsetX = x;
            mOffsetY = y;
            LtsParameters.SetParam(AppParametersEnum.CalibrationOffsetX, x);
            LtsParameters.SetParam(AppParametersEnum.CalibrationOffsetY, y);
            OnCalibrationOffsetChanged(new EventArgs());
        }

        /// <summary>
        /// Requires NewCalibration first; otherwise CalibrationPoints is null. Shots after the
        /// fifth are ignored, but each still fires the done event again.
        /// </summary>
        public static void AddCalibrationPoint(LaserHitPoint lhp)
        {

            if (CalibrationPointsCount < CALIBRATION_HITS)
            {
                // Stores a copy, so later changes to the caller's point do not alter the sample.
                CalibrationPoints[CalibrationPointsCount] = new LaserHitPoint(lhp.X, lhp.Y);
                CalibrationPointsCount++;
            }
            // Tested after the add, so the fifth shot itself completes the calibration.
            if (CalibrationPointsCount == CALIBRATION_HITS)
            {
                // stop calibration
                Calibrating = false;
                // notify
                OnCalibrationDone(new EventArgs());
            }
        }

        /// <summary>
        /// Integer division truncates toward zero: gaps of 3, 4, 4, 5, 5 sum to 21 and give an
        /// offset of 4.
        /// </summary>
        static void CountCalibrationOffset()
        {
            int sumX = 0;
            int sumY = 0;
            foreach (LaserHitPoint lp in CalibrationPoints)
            {
                // The gap runs from shot to mark, so a shot at X 104 against a mark at 100 adds
                // -4, pulling the offset left.
                sumX += CalibrationPoint.X - lp.X;
                sumY += CalibrationPoint.Y - lp.Y;
            }
            // Count() is the array length, which is always CALIBRATION_HITS, because this runs
            // only once the buffer is full.
            int newOffsetX = sumX / CalibrationPoints.Count();
            int newOffsetY = sumY / CalibrationPoints.Count();
            SetOffset(newOffsetX, newOffsetY);
        }
    }

}
