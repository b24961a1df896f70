/*
 * Abstract base for shooting targets. It holds location, size, rectangle, hit counting,
 * destruction state and sounds, and declares virtual hooks for drawing, hit testing, moving and
 * resizing that the shape classes override. A subclass's CheckHit calls TargetHit, which counts
 * the hit and may mark the target destroyed. Targets are saved as a '#'-separated string built by
 * TargetStringCommon and rebuilt by FromTargetString, which chooses the subclass from the shape
 * code. CheckTargetCollision compares rectangle and circle targets with each other.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Text;

namespace LaserTrainingSystem
{
    public enum TargetHitStatusEnum
    {
        NoHit = 0,
        Hit = 1,
        HitAndDestroyed = 2
    }

    public abstract class LtsCustomTarget
    {
        /// <summary>
        /// No serialized field may contain this character, because FromTargetString splits the
        /// whole string on it.
        /// </summary>
        protected const string TARGETDATASEP = "#";

        private Point mLocation;      
        protected Point mCenterPoint;
        protected Size mSize;

        public TargetShapeEnum TargetShape;
        
       
        public abstract LtsCustomTarget Clone();

        #region Properties

        private int mHitCounter;
        /// <summary>
        /// Setting the location recomputes CenterPoint through the virtual SetCenterPoint.
        /// TargetRectangle is not updated here; callers that need it rebuild it separately.
        /// </summary>
        public Point TargetLocation
        {
            get
            {
                return mLocation;
            }
            set
            {
                mLocation = value;
                SetCenterPoint();
            }
        }

        public Point CenterPoint
        {
            get
            {
                return mCenterPoint;
            }
            set
            {
                mCenterPoint = value;
            }
        }

        public Size TargetSize
        {
            get
            {
                return mSize;
            }
            set
            {
                mSize = value;
            }
        }

        /// <summary>
        /// Stored on its own and kept in step only by the members that rebuild it: MoveTarget,
        /// MoveHor, MoveVert and the subclass constructors and resize methods.
        /// </summary>
        public Rectangle TargetRectangle { set; get; }

        public string Name { set; get; }

        public bool Editing { set; get; }

        public bool Selected { set; get; }

        public bool Destroyed { set; get; }

        public bool HideTarget { set; get; }

        public bool FalseDetectionTarget { set; get; }

        /// <summary>
        /// A value of -1 makes TargetHit return before the destroy check, so such a target is never
        /// destroyed.
        /// </summary>
        public int Strength { set; get; } = -1;

        public int HitCounter
        {
            get
            {
                return mHitCounter;
            }
            set
            {
                mHitCounter = value;
            }
        }

        public int HitValue { set; get; } = 1;

        public bool UseSoundEffects { set; get; } = true;

        /// <summary>
        /// These initializers run before the constructor body, which assigns the same default
        /// sounds again through SetSounds().
        /// </summary>
        public LtsSound ImpactSound { set; get; } = LtsAudioManager.GetDefaultSound(SoundCategoryEnum.Impact,"Noname");
        public LtsSound DestroyedSound { set; get; } = LtsAudioManager.GetDefaultSound(SoundCategoryEnum.TargetEnd, "Noname");

        #endregion

        //constructors
        public LtsCustomTarget(string name, TargetShapeEnum shape)
        {
            Name = name;
            TargetShape = shape;
            SetSounds();
            // Strength and HitValue come from application parameters and replace the -1 and 1
            // initializer values.
            Strength = LtsParameters.GetParam(AppParametersEnum.TargetStrength).ValueInt();
            HitValue = LtsParameters.GetParam(AppParametersEnum.TargetHitValue).ValueInt();
        }

        public virtual void SetCenterPoint()
        {
            CenterPoint = TargetLocation;
        }

        /// <summary>
        /// Here newLoc is taken as the new top-left corner. The rectangle subclasses convert a
        /// centre point into a corner before calling this method.
        /// </summary>
        public virtual void MoveTarget(Point newLoc)
        {
            TargetLocation = new Point(newLoc.X, newLoc.Y);
            TargetRectangle = new System.Drawing.Rectangle(mLocation, mSize);
        }

        public virtual void DrawTarget(Graphics g, float zoomX, float zoomY)
        {

        }

        public virtual void MoveHor(int value)
        {
            // Changes mLocation directly and skips the TargetLocation setter, so CenterPoint is
            // recomputed here.
            mLocation.X += value;
            SetCenterPoint();
            TargetRectangle = new System.Drawing.Rectangle(mLocation, mSize);
        }

        public virtual void MoveVert(int value)
        {
            mLocation.Y += value;
            SetCenterPoint();
            TargetRectangle = new System.Drawing.Rectangle(mLocation, mSize);
        }

        public virtual void ResizeX(int value)
        {
        }

        public virtual void ResizeY(int value)
        {
        }

        public virtual bool CheckHit(Point pf, out TargetHitStatusEnum hitStatus)
        {
            hitStatus = TargetHitStatusEnum.NoHit;
            return false;
        }

        public virtual Rectangle DisplayAreaRec(float zoomX, float zoomY)
        {
            // The corner and size are scaled per axis. Example: location (10,20), size 30x40 and
            // zoom 2 on each axis give (20,40,60,80).
            return new Rectangle((int)(mLocation.X * zoomX), (int)(mLocation.Y * zoomY), (int)(mSize.Width * zoomX), (int)(mSize.Height * zoomY));
        }

        public virtual bool IsInsideTarget(Point pf)
        {
            return false;
        }
        /// <summary>
        /// Chains to the main constructor, which loads parameter defaults and default sounds, then
        /// overwrites them with the source's values. The hit counter, Destroyed and HideTarget are
        /// not copied, so the copy starts at zero hits and not destroyed.
        /// </summary>
        protected LtsCustomTarget(LtsCustomTarget cloneFrom): this(cloneFrom.Name, cloneFrom.TargetShape)
        {
            Strength = cloneFrom.Strength;
            HitValue = cloneFrom.HitValue;
            ImpactSound = cloneFrom.ImpactSound;
            DestroyedSound = cloneFrom.DestroyedSound;
            TargetLocation = cloneFrom.TargetLocation;
            TargetSize = cloneFrom.TargetSize;
        }
        /// <summary>
        /// Expects the layout written by TargetStringCommon: shape, name, hit value, strength,
        /// location X and Y, size width and height, impact alias and volume, destroyed alias and
        /// volume, the hide flag, then the shape data. Any non-numeric numeric field makes
        /// int.Parse throw.
        /// </summary>
        public static LtsCustomTarget FromTargetString(string ts)
        {
            LtsCustomTarget mTarget=null;
            // The string begins with the separator, so tArr[0] is empty and the fields start at
            // index 1.
            string[] tArr = ts.Split(TARGETDATASEP.ToCharArray());

            string shape = tArr[1];
            string tName = tArr[2];

            int hitVal = int.Parse(tArr[3]);
            int strength = int.Parse(tArr[4]);

            int locX = int.Parse(tArr[5]);
            int locY = int.Parse(tArr[6]);

            int sizeX = int.Parse(tArr[7]);
            int sizeY = int.Parse(tArr[8]);

            string impactSoundAlias = tArr[9];
            int impactVol = int.Parse(tArr[10]);

            string explodeSoundAlias = tArr[11];
            int explodeVol = int.Parse(tArr[12]);

            bool hideTarget = false;
            string sp = string.Empty;    
            
            // Index 13 holds the hide flag as written by bool.ToString ("True"/"False"), and the
            // shape data then follows at 14. When index 13 does not parse as a bool, it is taken
            // as the shape data and hideTarget stays false.
            if (!bool.TryParse(tArr[13], out hideTarget))
            {
                sp = tArr[13];
            }
            else
            {
                sp = tArr[14];
            }

     

            if (shape == "R")//rectangle
            {
                mTarget = new LtsRectangleTarget(locX, locY, sizeX, sizeY);
            }
            else if (shape == "C") //circle
            {           
                // For a circle, sp is the radius text. Rectangles ignore sp and use the size
                // fields instead.
                mTarget = new LtsCircleTarget(locX, locY, sp);
            }
            else if (shape == "P")
            {
                // The polygon is built entirely from its point list in sp, so the location fields
                // are not used for it.
                mTarget = new LtsPolygonTarget(sp);
            }
            else if (shape == "PT")
            {
                // Built with no image data, and sp carries the size in millimetres.
                mTarget = new LtsPrecisionTarget(null, new System.Drawing.Point(locX,locY),sp);
            }

                mTarget.Name = tName;


            //combine common things
            mTarget.HitValue = hitVal;
            // These common values replace whatever the shape constructor loaded from the
            // application parameters.
            mTarget.Strength = strength;
            mTarget.HideTarget = hideTarget;

            //set sounds
            LtsSound iSound = LtsAudioManager.GetSoundByAlias(impactSoundAlias);
            // Volumes are set on the sound objects returned by alias lookup before they are
            // attached to the target.
            iSound.VolumeRelative = impactVol;
            LtsSound dSound = LtsAudioManager.GetSoundByAlias(explodeSoundAlias);
            dSound.VolumeRelative = explodeVol;
            mTarget.SetSounds(iSound, dSound);

            return mTarget;
        }
        private void SetSounds()
        {
            ImpactSound = LtsAudioManager.GetDefaultSound(SoundCategoryEnum.Impact,"Noname");
            DestroyedSound = LtsAudioManager.GetDefaultSound(SoundCategoryEnum.TargetEnd,"Noname");
        }

        public void SetSounds(LtsSound impact, LtsSound destroy)
        {
            ImpactSound = impact;
            DestroyedSound = destroy;
        }



        /// <summary>
        /// The counter grows on every hit, even when Strength is -1. Example: with Strength 3, the
        /// third hit makes mHitCounter 3, which is &gt;= 3, so Destroyed becomes true.
        /// </summary>
        protected void TargetHit()
        {
            mHitCounter++;
            if (Strength == -1)
            {
                return;
            }

            if (mHitCounter >= Strength)
            {
                Destroyed = true;
            }
        }

        /// <summary>
        /// Clears only the hit state. Sounds, strength and geometry are left as they are.
        /// </summary>
        public void ResetTarget()
        {
            mHitCounter = 0;
            Destroyed = false; //reset destroyed
        }

    
        /// <summary>
        /// Reports a collision by throwing and otherwise returns true. Only rectangle and circle
        /// shape pairs are compared, so a polygon or precision target on either side falls through
        /// every branch and is treated as not colliding.
        /// </summary>
        public bool CheckTargetCollision(LtsCustomTarget newTarget)
        {
            bool res = false;

            if (this.TargetShape == TargetShapeEnum.Rectangle && newTarget.TargetShape == TargetShapeEnum.Rectangle)
            {
                //rec with rec
                if (this.TargetRectangle.IntersectsWith(newTarget.TargetRectangle))
                {
                    res = true;
                }
            }
            else if (this.TargetShape == TargetShapeEnum.Rectangle && newTarget.TargetShape == TargetShapeEnum.Circle)
            {
                //circle with rectangle
                if (CheckCircleRectangleIntersect(this, newTarget as LtsCircleTarget))
                {
                    res = true;
                }
            }
            else if (this.TargetShape == TargetShapeEnum.Circle && newTarget.TargetShape == TargetShapeEnum.Rectangle)
            {
                //circle with rectangle
                if (CheckCircleRectangleIntersect(newTarget, this as LtsCircleTarget))
                {
                    res = true;
                }
            }
            else if (this.TargetShape == TargetShapeEnum.Circle && newTarget.TargetShape == TargetShapeEnum.Circle)
            {
                if (CheckCircleCircleIntersect(this as LtsCircleTarget, newTarget as LtsCircleTarget))
                {
                    res = true;
                }
            }

            if (res)
            {
                // The message text reaches the caller through the exception.
                throw new Exception("Target Collision.\r\nTarget cannot be added!");
            }

            return true;
        }

        /// <summary>
        /// Clamps the circle's centre into the rectangle to find the rectangle's nearest point,
        /// then compares squared distances so no square root is needed. Example: rectangle
        /// (0,0,10,10) and a circle at (15,5) with radius 5 give a closest point of (10,5) and a
        /// squared distance of 25 &lt;= 25, so touching counts as intersecting.
        /// </summary>
        private bool CheckCircleRectangleIntersect(LtsCustomTarget tR, LtsCircleTarget tC)
        {
            int cirRadius = tC.TargetRadius;
            int cirCenterX = tC.TargetLocation.X;
            int cirCenterY = tC.TargetLocation.Y;

            int recLeft = tR.TargetRectangle.Left; //x1
            int recTop = tR.TargetRectangle.Top; //y1
            int recRight = tR.TargetRectangle.Right; //x2
            int recBottom = tR.TargetRectangle.Bottom; //y2

            int closestX = Math.Max(recLeft, Math.Min(cirCenterX, recRight));
            int closestY = Math.Max(recTop, Math.Min(cirCenterY, recBottom));


            int distanceX = closestX - cirCenterX;
            int distanceY = closestY - cirCenterY;

            return ((distanceX * distanceX + distanceY * distanceY) <= (cirRadius * cirRadius));
        }

        private bool CheckCircleCircleIntersect(LtsCircleTarget tC1, LtsCircleTarget tC2)
        {

            float dx = tC1.TargetLocation.X - tC2.TargetLocation.X;
            float dy = tC1.TargetLocation.Y - tC2.TargetLocation.Y;

            // The comparison is strict, so two circles that only touch do not collide, unlike the
            // circle-rectangle test.
            return (Math.Sqrt(dx * dx + dy * dy) < (tC1.TargetRadius + tC2.TargetRadius));
        }

        public virtual string TargetString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Example: a circle named Target C at (100,50) with radius 15, hit value 1 and strength -1
        /// gives "#C#Target C#1#-1#100#50#0#0#&lt;impact alias&gt;#&lt;volume&gt;#&lt;destroyed
        /// alias&gt;#&lt;volume&gt;#False#15#". The size is 0x0 there because a circle never sets
        /// mSize.
        /// </summary>
        protected string TargetStringCommon(string shapeTxt, string targetSpecialData)
        {
            string sep = TARGETDATASEP;
            StringBuilder sb = new StringBuilder();
            sb.Append(sep);
            sb.Append(shapeTxt+sep);
            sb.Append(Name+sep);

            sb.Append(HitValue.ToString() + sep);
            sb.Append(Strength.ToString() + sep);

            sb.Append(TargetLocation.X.ToString() + sep);
            sb.Append(TargetLocation.Y.ToString() + sep);

            sb.Append(TargetSize.Width.ToString() + sep);
            sb.Append(TargetSize.Height.ToString() + sep);

            sb.Append(ImpactSound.MediaAliasName + sep);
            sb.Append(ImpactSound.VolumeRelative.ToString() + sep);

            sb.Append(DestroyedSound.MediaAliasName + sep);
            sb.Append(DestroyedSound.VolumeRelative.ToString() + sep);

            sb.Append(HideTarget.ToString() + sep);

            sb.Append(targetSpecialData+sep);

            return sb.ToString();

        }


    }
}
