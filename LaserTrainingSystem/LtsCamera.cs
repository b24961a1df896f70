/*
 * Base camera that turns incoming frames into laser-hit detections and timing statistics. A
 * subclass feeds each captured bitmap to OnNewFrame, which initialises detection on the first
 * frame, refreshes CameraStats every 341 frames, runs LtsDetection when detection is active and
 * then publishes the frame. Hits pass through OnLaserDetected, which raises the hit event, counts
 * shots and switches detection off on rapid fire; they are then sent on through
 * LtsGlobal.HiBridge. GenerateHit injects synthetic hits that skip the rapid-fire count.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics.Tracing;

namespace LaserTrainingSystem
{
    public class LtsCamera
    {
        //START LASERTRAINER EVENTS
        public event EventHandler<LtsLaserDetectedEventArgs> OnLaserDetectedEvent;
        public event EventHandler<LtsCamNewFrameEventArgs> OnNewFrameEvent;
        public event EventHandler<LtsCamRapidDetectionEventArgs> OnRapidDetectionEvent;
        public event EventHandler<EventArgs> OnStatsUpdateEvent;

        /// <summary>
        /// After raising the event, counts hits: the first hit of a batch fixes zeroFrameId, and
        /// the hit after RapidFireLimit (the 11th with the default 10) measures the frame span
        /// since it. Example: first hit at frame 100 and eleventh at 150 gives 50, which is at most
        /// 60, so detection stops and the rapid-fire event reports 50. Eleven hits spread out to
        /// frame 200 give 100 and only reset the count.
        /// </summary>
        protected virtual void OnLaserDetected(LtsLaserDetectedEventArgs e)
        {
            OnLaserDetectedEvent?.Invoke(this, e);

            if (detectCounter == 0)
                zeroFrameId = e.HitPoint.FrameId;

            detectCounter++;

            //let it randomly hit frame counter is raised
            if (detectCounter > RapidFireLimit)
            {
                lastFrameIdIndex = e.HitPoint.FrameId - zeroFrameId;
                if (lastFrameIdIndex <= 60)
                {
                    //on rapid fire switch off detection
                    StartStopLaserDetection(false);
                    OnRapidDetectionEvent?.Invoke(this, new LtsCamRapidDetectionEventArgs(lastFrameIdIndex));
                }

                detectCounter = 0;
            }
        }

        protected void OnNewFrame(System.Drawing.Bitmap bitmapData, LtsPixelData pixelData = null)
        {
            mEntryTime = mStopWatch.ElapsedMilliseconds;

            // FrameID 0 marks a fresh start, since OpenVideoSource resets it. Stats are seeded
            // with times of 1 so the FPS ratios read 0 instead of dividing by zero, and
            // FramesFired tells StartCamera that frames are flowing.
            if (FrameID == 0)
            {
                CameraStats.Update(0, 0, 1, 1, 1);
                OnStatsUpdateEvent?.Invoke(this, null);
                mDetectionTimeTotal = 0;
                LtsDetection.InitDetection(bitmapData);
                mStopWatch.Start();
                FramesFired = true;
            }

            // Incremented after the first-frame check, so the first numbered frame is 1.
            FrameID++;
            

            if (LtsGlobal.FrameTimeTest)
            {
                LtsGlobal.FrameTimeStamp.Add(FrameID, new LtsFrameTimeStamp(FrameID));
                LtsGlobal.FrameTimeStamp[FrameID].FrameIn = mEntryTime;
            }

            // Every FRAMES_TO_CYCLE frames, the stats get the total elapsed seconds and this
            // cycle's length. For example, 341 frames in 8.5 s gives a cycle FPS of about 40. The
            // per-cycle detection total then restarts.
            mFrameCounter++;
            //ChangeDetectionStats countdown
            if (mFrameCounter >= FRAMES_TO_CYCLE)
            {

                double tTime = mStopWatch.Elapsed.TotalSeconds;
                CameraStats.Update(FrameID, FRAMES_TO_CYCLE, tTime, tTime - mLastCycleTime, mDetectionTimeTotal);
                mLastCycleTime = tTime;
                OnStatsUpdateEvent?.Invoke(this, null);
                mFrameCounter = 0;
                mDetectionTimeTotal = 0;
            }


            bool hitDetected = false;
          
            // Frames within FramesToAvoid of the last hit are skipped: with hitID 100 and
            // FramesToAvoid 5, frames 101 to 105 are ignored and frame 106 is checked.
            if (mDetectionActive && ((FrameID - hitID) > LtsGlobal.FramesToAvoid))
            {
                detectionWatch.Restart();
                // Detection works on its own clone, which is disposed when the block ends.
                using (Bitmap bmpToPublish = (Bitmap)bitmapData.Clone())
                {
                    LaserHitPoint lhp = null;
                    if (LtsDetection.DetectLaser(FrameID, bmpToPublish, out lhp))
                    {
                        if (LtsGlobal.FrameTimeTest)
                            LtsGlobal.FrameTimeStamp[FrameID].LaserDetected = mStopWatch.ElapsedMilliseconds;

                        OnLaserDetected(new LtsLaserDetectedEventArgs(lhp));
                        // Sends the Xr/Yr coordinates filled in by detection; the last argument is
                        // always 0 here.
                        LtsGlobal.HiBridge.SendData(lhp.FrameId, lhp.Xr, lhp.Yr, 0);
                        hitDetected = true;
                        hitID = FrameID;
                    }
                
                }

                detectionWatch.Stop();
                // The LtsStats setter adds to a running sum rather than replacing it, so each call
                // contributes one detection sample.
                CameraStats.DetectionFrameTime = detectionWatch.ElapsedMilliseconds;
            }

            // Subscribers get a separate clone that is not disposed here, so its disposal is left
            // to them.
            OnNewFrameEvent?.Invoke(this, new LtsCamNewFrameEventArgs(FrameID, (Bitmap)bitmapData.Clone(), hitDetected));
            // Whole handler time in ms, feeding both the maximum and the per-cycle total passed to
            // the next stats update.
            mDetectionTime = mStopWatch.ElapsedMilliseconds - mEntryTime;
            if (mDetectionTime > mCycleTimeMax)
                mCycleTimeMax = mDetectionTime;
            mDetectionTimeTotal += mDetectionTime;
        }

        protected virtual void OnStatsUpdate(EventArgs e)
        {
            OnStatsUpdateEvent?.Invoke(this, e);
        }

        //END LASERTRAINER EVENTS

        

        public long FrameID { get; set; } = 0;
        /// <summary>
        /// Hits in the current rapid-fire batch; zeroFrameId holds the frame of that batch's first
        /// hit.
        /// </summary>
        int detectCounter = 0;
        long zeroFrameId = 0;
        long lastFrameIdIndex = 0;
        /// <summary>
        /// Frame of the last detected hit, used for the FramesToAvoid gap.
        /// </summary>
        long hitID = 0;

        public LtsStats CameraStats { get; set; } = new LtsStats();
        protected LtsCameraInfoItem SelectedCamera;
        public LtsCameraResolution Resolution;

        //TEST STOPWATCHES AND VALUES
        public System.TimeSpan RunningTime { get { return mStopWatch.Elapsed; } }
        public long TimeStamp { get { return mStopWatch.ElapsedMilliseconds; } }
        const int FRAMES_TO_CYCLE = 341;
        protected Stopwatch mStopWatch = new Stopwatch();
        protected Stopwatch detectionWatch = new Stopwatch();
        protected long mCycleTimeMax = 0;

        protected long mDetectionTime = 0;
        protected long mDetectionTimeTotal = 0;
        protected long mEntryTime = 0;
        protected long mEndTime = 0;
        protected double mLastCycleTime = 0;

        protected long mFrameCounter = 0;
        protected long mLastHitFrameID = 0;
        protected bool mDetectionActive = false;
        //END: TEST STOPWATCHES AND VALUES


        public int FPS { get; set; } = 40;
        public int SPS { get; set; } = 8;
        public int ShotsPerSecond { get; set; } = 5;
        /// <summary>
        /// More hits than this within 60 frames counts as rapid fire.
        /// </summary>
        protected int RapidFireLimit = 10;


        /// <summary>
        /// These pass straight through to SelectedCamera, so they need it to be set.
        /// </summary>
        public int MaxGain { get { return SelectedCamera.MaxGain; } set { SelectedCamera.MaxGain = value; } }
        public long MaxOffsetX { get { return SelectedCamera.MaxOffsetX; } set { SelectedCamera.MaxOffsetX = value; } }
        public long MaxOffsetY { get { return SelectedCamera.MaxOffsetY; } set { SelectedCamera.MaxOffsetY = value; } }
        public long AlignYTop { get { return SelectedCamera.AlignYTop; } set { SelectedCamera.AlignYTop = value; } }
        public long AlignYMiddle { get { return SelectedCamera.AlignYMiddle; } set { SelectedCamera.AlignYMiddle = value; } }
        public long AlignYBottom { get { return SelectedCamera.AlignYBottom; } set { SelectedCamera.AlignYBottom = value; } }
        public long AlignXLeft { get { return SelectedCamera.AlignXLeft; } set { SelectedCamera.AlignXLeft = value; } }
        public long AlignXCenter { get { return SelectedCamera.AlignXCenter; } set { SelectedCamera.AlignXCenter = value; } }
        public long AlignXRight { get { return SelectedCamera.AlignXRight; } set { SelectedCamera.AlignXRight = value; } }

        public bool DetectionAreaActive { get; set; } = false;
        
        public bool EnableBridgeData = true;

        internal LtsDetectionSystem DetectionSystem = new LtsDetectionSystem();
        public bool IsOpen { get; set; } = false;

        public bool FramesFired { get; set; } = false;

        public bool LaserDetectionStatus { get; set; }


        
        public LtsCamera(LtsCameraInfoItem CameraObject,LtsCameraResolution cameraResolution)
        {
            SelectedCamera = CameraObject;
            Resolution = cameraResolution;
            // IsOpen is set without opening any device.
            IsOpen = true;
        }

        /// <summary>
        /// Sets both the flag OnNewFrame checks and the public status; OnLaserDetected calls this
        /// with false on rapid fire.
        /// </summary>
        public void StartStopLaserDetection(bool active)
        {
            mDetectionActive = active;
            LaserDetectionStatus = active;
        }


        /// <summary>
        /// Unlike OnLaserDetected, this neither counts toward rapid fire nor updates hitID.
        /// </summary>
        protected void LaserDetected(LaserHitPoint lhp)
        {

            OnLaserDetectedEvent?.Invoke(this, new LtsLaserDetectedEventArgs(lhp));
            LtsGlobal.HiBridge.SendData(lhp.FrameId, lhp.Xr, lhp.Yr, 0);
        }


        public virtual void DisplayCameraSettings() { }

        public virtual void DestroyCamera() { }

        /// <summary>
        /// Random x lies in [100, Width-200) and y in [100, Height-200); for 640×480 that is x
        /// 100–439 and y 100–279. Random.Next throws if Width or Height is below 300.
        /// </summary>
        public void GenerateHit()
        {
            int offset = 100;
            Random rnd = new Random(new Random().Next());
            int x = rnd.Next(offset, Resolution.Width - (offset * 2));
            int y = rnd.Next(offset, Resolution.Height - (offset * 2));
            GenerateHit(x, y);
        }
        public void GenerateHit(int x, int y)
        {

            // The frame id is the current millisecond (0–999), not FrameID. Xr and Yr are made
            // relative to the detection area's origin.
            LaserHitPoint lhp = new LaserHitPoint(DateTime.Now.Millisecond, x, y, 255, 0, 0);
            lhp.Xr = x - LtsDetection.DetectionArea.X_From;
            lhp.Yr = y - LtsDetection.DetectionArea.Y_From;
            lhp.CreatedInDebug = true;
            LaserDetected(lhp);
        }


        public void ChangeDetectionSensitivity(int value)
        {
            DetectionSystem.settings.ChangeDetectionSensitivity(value);
        }

        /// <summary>
        /// Hooks for camera subclasses; the base class ignores them.
        /// </summary>
        public virtual void ChangeGain(double gain)
        {
        }

        public virtual void ChangeFPS(int fps)
        {
        }

        public virtual void ChangeSPS(int sps)
        {
        }

    }
}
