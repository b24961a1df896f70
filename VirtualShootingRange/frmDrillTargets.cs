/*
 * Lets the user place, list, reorder, copy, edit and delete shooting targets over a drill image,
 * keeping them in a dictionary keyed 1..N whose order is also the grid order. The constructor
 * loads the given targets, and Load sizes the image box, shows the image, fills the grid and adds
 * a picture box for each image target. Mouse handlers on the image draw circles, rectangles and
 * polygons in screen pixels, and then convert them to image pixels by dividing by mZoomXY before
 * calling AddCustomTarget. Every change to the dictionary ends in UpdateTargetList, which rebuilds
 * the grid rows and repaints, and Paint draws each target scaled back by the same zoom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LaserTrainingSystem;
using System.IO;

namespace VirtualShootingRange
{
    public partial class frmDrillTargets : Form
    {
        /// <summary>
        /// Targets in the dictionary's enumeration order, which is the order shown in the grid and
        /// changed by the move buttons.
        /// </summary>
        public List<LtsCustomTarget> CustomTargets => mTargetList.Values.ToList();
        private Image mDrillImage;
        /// <summary>
        /// Last key handed out. New targets take the next key, and renumbering resets it so that
        /// keys stay 1..N.
        /// </summary>
        private int mTargetId;
        private Dictionary<int, LtsCustomTarget> mTargetList = new Dictionary<int, LtsCustomTarget>();
        /// <summary>
        /// When 1, only the image target button is shown; any other value shows the circle,
        /// rectangle and polygon buttons.
        /// </summary>
        private int mTargetMode = 0;
        /// <summary>
        /// The mAdd*Target flags mark a shape being drawn right now. They are copied from the
        /// matching *ButtonChecked flags on each left press, so a toggled button takes effect only
        /// on the next press.
        /// </summary>
        private bool mAddCircleTarget = false;
        private bool mAddRectangleTarget = false;
        private bool mAddPolygonTarget = false;
        private bool mAddCircleButtonChecked = false;
        private bool mAddRectangleButtonChecked = false;
        private bool mAddPolygonButtonChecked = false;
        /// <summary>
        /// Rubber-band rectangle in picture box pixels, built by MouseMove and read by MouseUp and
        /// Paint.
        /// </summary>
        private Rectangle selectionArea;
        private Point selectionPointStart;
        /// <summary>
        /// Polygon vertices in image pixels for the target, and the same vertices in picture box
        /// pixels for the preview. Both lists end with a loose point that follows the pointer.
        /// </summary>
        private List<Point> polygonPoints = new List<Point>();
        private List<Point> polygonPointsDrawing = new List<Point>();
        /// <summary>
        /// While true, mTargetToCopy follows the pointer and is drawn over the other targets until
        /// it is pasted or Escape is pressed.
        /// </summary>
        private bool mCopyTarget = false;
        /// <summary>
        /// Compared with the count of all targets in the list, not only image targets, to enable
        /// the image target button.
        /// </summary>
        private int mMaxPrecisionTargets = 2;
        private LtsCustomTarget mTargetToCopy = null;
        /// <summary>
        /// Picture box pixels per image pixel, averaged from the X and Y scales in SetPicBoxSize.
        /// </summary>
        private float mZoomXY = 1;
        /// <summary>
        /// True while the edit dialog is open, so Paint skips the shape preview.
        /// </summary>
        private bool mTargetEditFormActive = false;
        /// <summary>
        /// Set during grid rebuilds so that SelectionChanged does not mark targets while rows are
        /// cleared and added.
        /// </summary>
        private bool mSelectionDisabled = false;
        /// <summary>
        /// Pointer position inside an image target's picture box when a drag starts.
        /// </summary>
        private Point mStartLocation = new Point(0, 0);
        private bool mAddPrecisionTarget = false;
        /// <summary>
        /// Image bytes picked in the file dialog, waiting for the next left click to place them.
        /// </summary>
        byte[] mImageToAdd;
        private bool mMovingTarget = false;

        public frmDrillTargets(Image img, List<LtsCustomTarget> targets, int targetMode)
        {
            // Kept for SetPicBoxSize, which needs the size of the original image, and for
            // OpenImage.
            mDrillImage = img;
            mTargetMode = targetMode;
            InitializeComponent();
            // Keys 1..N follow the order of the given list, and mTargetId ends at N so that added
            // targets continue from there.
            foreach (var loTarget in targets)
            {
                mTargetId++;
                mTargetList.Add(mTargetId, loTarget);
            }
        }

        private void frmDrillTargets_Load(object sender, EventArgs e)
        {
            // The size must come first: ShowPrecisionTarget places and sizes its boxes from
            // mZoomXY and picImage's size.
            SetPicBoxSize();
            OpenImage();
            UpdateTargetList();
            foreach (var item in mTargetList)
            {
                if (item.Value is LtsPrecisionTarget)
                    ShowPrecisionTarget(item.Value as LtsPrecisionTarget, item.Key);
            }
        }

        private void SetPicBoxSize()
        {
            try
            {
                var originalWidth = mDrillImage.Width;
                var originalHeight = mDrillImage.Height;
                // Scale that fits the image into the panel, leaving 20 px of width and 100 px of
                // height for the buttons. The larger ratio wins, so both sides fit. Example: a
                // 1920x1080 image in a 936x690 panel gives ratioW 1920/916 ≈ 2.096 and ratioH
                // 1080/590 ≈ 1.831, so the box becomes 916x515.
                var ratioW = (double)originalWidth / (double)(pnlImage.ClientSize.Width - 20);
                var ratioH = (double)originalHeight / (double)(pnlImage.ClientSize.Height - 100);
                double ratio = Math.Max(ratioW, ratioH);

                var newSize = new Size((int)((double)originalWidth / ratio), (int)((double)originalHeight / ratio));
                picImage.Size = newSize;

                // The integer rounding makes the X and Y scales differ a little. In the example
                // above, 916/1920 ≈ 0.47708 and 515/1080 ≈ 0.47685 average to about 0.477 and
                // differ by about 0.0002, well under the 0.002 limit. A larger gap ends the method
                // in the message box before the buttons are placed.
                var wX = (float)newSize.Width / (float)originalWidth;
                var hY = (float)newSize.Height / (float)originalHeight;
                mZoomXY = (wX + hY) / 2.0f;
                var dZoom = Math.Abs(hY - wX);
                if (dZoom > 0.002)
                    throw new Exception($"ZoomXY Error {dZoom}");
                if (mTargetMode == 1)
                {
                    // Buttons sit 10 px below the scaled image, so they move whenever the panel is
                    // resized.
                    btnAddPrecisionTarget.Location = new Point(10, newSize.Height + 10);
                    btnAddPrecisionTarget.Visible = true;
                }
                else
                {
                    btnAddCircleTarget.Location = new Point(10, newSize.Height + 10);
                    btnAddRectangleTarget.Location = new Point(235, newSize.Height + 10);
                    btnAddPolygon.Location = new Point(460, newSize.Height + 10);
                    btnAddCircleTarget.Visible = true;
                    btnAddRectangleTarget.Visible = true;
                    btnAddPolygon.Visible = true;
                }
            }
            catch (Exception ex) { MessageBox.Show($"SetTargetPicBoxSize\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void OpenImage()
        {
            WinSupport.ClearPictureBoxImage(picImage);
            // The box gets a clone, so clearing the box on close or resize leaves mDrillImage
            // usable.
            picImage.Image = (Image)mDrillImage.Clone();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmDrillTargets_FormClosing(object sender, FormClosingEventArgs e)
        {
            WinSupport.ClearPictureBoxImage(picImage);
        }

        private void pnlImage_Resize(object sender, EventArgs e)
        {
            SetPicBoxSize();
            // Image target boxes follow the new zoom, as the image under them does, with the size
            // rule of ShowPrecisionTarget.
            foreach (PictureBox pb in picImage.Controls)
            {
                // Tag holds the LtsPrecisionTarget, whose stored location is in image pixels and
                // is scaled to the current zoom here.
                pb.Location = ((LtsPrecisionTarget)pb.Tag).GetTargetLocation(mZoomXY, mZoomXY);
                // Landscape images take 30% of the image box width, and portrait ones 30% of its
                // height, keeping the aspect ratio.
                float scale = pb.Image.Width >= pb.Image.Height ? picImage.Width * 0.3f / pb.Image.Width : picImage.Height * 0.3f / pb.Image.Height;
                pb.Size = new Size((int)(pb.Image.Width * scale), (int)(pb.Image.Height * scale));
            }
        }

        private void UpdateTargetList()
        {
            try
            {
                // Rows.Add and ClearSelection raise SelectionChanged, which this flag makes return
                // early.
                mSelectionDisabled = true;
                mGridTargets.DataSource = null;
                mGridTargets.Rows.Clear();
                int lTgOrder = 0;
                foreach (var tgPair in mTargetList)
                {
                    var loTarget = tgPair.Value;
                    // Selection highlights are cleared because the grid selection is cleared below
                    // too.
                    loTarget.Selected = false;
                    var liId = tgPair.Key;
                    // The hidden index column holds the dictionary key, and Order is the 1-based
                    // position. GetSelectedTarget and SelectionChanged read the key back from the
                    // row.
                    mGridTargets.Rows.Add(new object[] { liId, ++lTgOrder, loTarget.Name, loTarget.Strength, loTarget.HitValue });
                }
                mGridTargets.ClearSelection();
                mSelectionDisabled = false;
                picImage.Refresh();
                // With the limit of 2, adding an image target is disabled once the list holds two
                // targets of any kind.
                if (mTargetList.Count >= mMaxPrecisionTargets)
                    btnAddPrecisionTarget.Enabled = false;
                else
                    btnAddPrecisionTarget.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{ex} - [UpdateTargetList]", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowPrecisionTarget(LtsPrecisionTarget tg, int idTarget)
        {
            PictureBox pb = new PictureBox();
            pb.BackColor = Color.Transparent;
            pb.Location = tg.GetTargetLocation(mZoomXY, mZoomXY);
            // The target itself is kept in Tag for the drag, context menu and delete lookups, as
            // moving or deleting targets renumbers the dictionary keys.
            pb.Tag = tg;
            Image img = null;
            // The pixels are copied into a new Bitmap inside the using blocks, because GDI+ needs
            // the stream to stay open for an image made by Image.FromStream.
            using (var s = new MemoryStream(tg.TargetImage))
            using (var src = Image.FromStream(s))
            {
                img = new Bitmap(src);
            }
            pb.SizeMode = PictureBoxSizeMode.StretchImage;
            double ratio = 1;
            ratio = (double)img.Width / (double)img.Height;
            Size newSize = new Size(1, 1);
            // Example of the portrait case: a 200x400 image in a box 500 px high gives w = 150 and
            // ratio 2, so h = 75, and the size (h, w) is 75x150.
            if (img.Width >= img.Height)
            {
                var w = (int)((float)picImage.Width * 0.3f);
                var h = (int)((float)w / ratio);
                newSize = new Size(w, h);
            }
            else if (img.Height > img.Width)
            {
                ratio = (double)img.Height / (double)img.Width;
                var w = (int)((float)picImage.Height * 0.3f);
                var h = (int)((float)w / ratio);
                newSize = new Size(h, w);
            }
            pb.Size = newSize;
            // The box owns its own clone, so the temporary bitmap is disposed just below.
            pb.Image = (Image)img.Clone();
            pb.MouseDown += new MouseEventHandler(PictureBox_MouseDown);
            pb.MouseMove += new MouseEventHandler(PictureBox_MouseMove);
            pb.MouseUp += new MouseEventHandler(PictureBox_MouseUp);
            img.Dispose();
            // Added as a child of picImage, so its Location is in picImage's client pixels, the
            // same space as the zoomed targets.
            picImage.Controls.Add(pb);
        }

        /// <summary>
        /// Only image targets have picture boxes, matched by the target stored in Tag. Drawn shapes
        /// find no match.
        /// </summary>
        private void DeleteTargetPicBox(int index)
        {
            foreach (var tg in picImage.Controls)
            {
                if (tg is PictureBox)
                {
                    PictureBox pb = (PictureBox)tg;
                    // FirstOrDefault compares by reference and gives key 0 when the target is no
                    // longer in the dictionary, which matches no real key.
                    if (mTargetList.FirstOrDefault(x => x.Value == pb.Tag).Key == index)
                    {
                        // Disposing the child also takes it out of picImage.Controls.
                        WinSupport.ClearPictureBoxImage(pb);
                        pb.MouseDown -= new MouseEventHandler(PictureBox_MouseDown);
                        pb.MouseMove -= new MouseEventHandler(PictureBox_MouseMove);
                        pb.MouseUp -= new MouseEventHandler(PictureBox_MouseUp);
                        pb.Dispose();
                        pb = null;
                    }
                }
            }
        }

        private void picImage_MouseMove(object sender, MouseEventArgs e)
        {
            // During a drag the pointer can leave the box and give negative or too large
            // coordinates. Those moves are ignored entirely.
            if (e.X < 0 || e.X > picImage.Width)
                return;
            if (e.Y < 0 || e.Y > picImage.Height)
                return;
            // The label shows image pixel coordinates, not screen ones.
            GetPixelZoomValue(e.Location, out Point pointXY);
            lblMousePosition.Text = $"[X:{pointXY.X}, Y:{pointXY.Y}]";
            if (e.Button == MouseButtons.Left)
            {
                Point end = e.Location;
                Point topLeft = new Point(Math.Min(selectionPointStart.X, end.X),
                                          Math.Min(selectionPointStart.Y, end.Y));
                Size size = new Size(Math.Abs(selectionPointStart.X - end.X),
                                     Math.Abs(selectionPointStart.Y - end.Y));
                // For a circle the press point is the centre, and the drag length is the radius.
                // Example: from (100,100) to (130,140), dX = 30 and dY = 40 give radius 50 and
                // diameter 100.
                if (mAddCircleTarget)
                {
                    var dX = Math.Abs(selectionPointStart.X - end.X);
                    var dY = Math.Abs(selectionPointStart.Y - end.Y);
                    var diameter = (int)Math.Floor(Math.Sqrt(dX * dX + dY * dY)) * 2;
                    size = new Size(diameter, diameter);
                    selectionArea = new Rectangle(selectionPointStart, size);
                }
                else
                    selectionArea = new Rectangle(topLeft, size);
                picImage.Refresh();
            }
            // polygon
            if (mAddPolygonTarget)
            {
                var tpCount = polygonPoints.Count;
                // Moves the loose last vertex to the pointer for the preview. A left press always
                // adds that vertex first, so the lists are not empty here.
                polygonPoints[tpCount - 1] = pointXY;
                polygonPointsDrawing[tpCount - 1] = new Point(e.X, e.Y);
                picImage.Refresh();
            }
            if (mCopyTarget)
            {
                // The pending copy is drawn where the pointer is, in image pixels.
                mTargetToCopy.MoveTarget(pointXY);
                picImage.Refresh();
            }

        }

        private void GetPixelZoomValue(Point p, out Point pointXY)
        {
            int iX, iY;
            // Screen pixels to image pixels, plus one. Example: with zoom 0.5, the point (100,50)
            // becomes (201,101).
            iX = (int)Math.Round((double)(p.X / mZoomXY)) + 1;
            iY = (int)Math.Round((double)(p.Y / mZoomXY)) + 1;
            pointXY = new Point(iX, iY);

        }

        private void picImage_MouseDown(object sender, MouseEventArgs e)
        {
            GetPixelZoomValue(e.Location, out Point pointXY);
            if (e.Button == MouseButtons.Left)
            {
                // While a copy is pending, a left click anywhere drops it in place and starts no
                // drawing.
                if (mCopyTarget)
                {
                    PasteCopiedTarget();
                    return;
                }
                mAddCircleTarget = mAddCircleButtonChecked;
                mAddRectangleTarget = mAddRectangleButtonChecked;
                mAddPolygonTarget = mAddPolygonButtonChecked;
                if (mAddCircleTarget || mAddRectangleTarget)
                {
                    selectionPointStart = new Point(e.X, e.Y);
                    selectionArea = new Rectangle(e.X, e.Y, 0, 0);
                }
                else if (mAddPolygonTarget)
                {
                    var tpCount = polygonPoints.Count;
                    // The first click adds a fixed vertex and a loose one. Each later click fixes
                    // the loose vertex where clicked and appends a new loose one.
                    if (tpCount == 0)
                    {
                        polygonPoints.Add(pointXY);
                        polygonPointsDrawing.Add(new Point(e.X, e.Y));
                    }
                    else
                    {
                        polygonPoints[tpCount - 1] = pointXY;
                        polygonPointsDrawing[tpCount - 1] = new Point(e.X, e.Y);
                    }
                    polygonPointsDrawing.Add(new Point(e.X, e.Y));
                    polygonPoints.Add(pointXY);
                }
                else if (mAddPrecisionTarget)
                {
                    // Cleared before placing, so each file choice places just one image target.
                    mAddPrecisionTarget = false;
                    AddPrecisionTarget(e.Location, pointXY);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (mAddPolygonTarget == true)
                {
                    mAddPolygonTarget = false;
                    mAddPolygonButtonChecked = false;
                    TargetShapeSelected();
                    // Drops the loose vertex that was following the pointer. At least three fixed
                    // vertices are needed to make a polygon. With fewer, nothing is added, and the
                    // lists are cleared either way.
                    polygonPoints.Remove(polygonPoints.Last());
                    if (polygonPoints.Count > 2)
                        AddCustomTarget(new LtsPolygonTarget(polygonPoints));
                    polygonPointsDrawing.Clear();
                    polygonPoints.Clear();
                }
                else if (mCopyTarget)
                {
                    ShowOnlyPaste(new Point(e.X, e.Y), pointXY);
                    return;
                }
                else
                {
                    // Hit test in dictionary order. The first target that contains the point gets
                    // the menu.
                    foreach (var tg in mTargetList.Values)
                    {
                        if (tg.IsInsideTarget(pointXY))
                        {
                            ShowContextMenuTarget(e.Location, tg);
                            return;
                        }
                    }
                }
                picImage.Invalidate();
            }
        }

        private void ShowOnlyPaste(Point mouseLoc, Point tgLoc)
        {
            // Edit, copy and delete are hidden because no target was right-clicked.
            // ShowContextMenuTarget makes them visible again.
            cmenuCopyTarget.Visible = false;
            cmenuDeleteTarget.Visible = false;
            cmenuEditTarget.Visible = false;
            contextMenuTarget.Show(picImage, mouseLoc.X, mouseLoc.Y);
            cmenuPasteTarget.Tag = tgLoc;

        }

        private void ShowContextMenuTarget(Point mouseLoc, LtsCustomTarget tg)
        {
            cmenuCopyTarget.Visible = true;
            cmenuDeleteTarget.Visible = true;
            cmenuEditTarget.Visible = true;
            // The menu handlers read this Tag back through cmenuEditTarget.GetCurrentParent(),
            // which is this menu strip.
            contextMenuTarget.Tag = tg;
            contextMenuTarget.Show(picImage, mouseLoc.X, mouseLoc.Y);
        }

        private void picImage_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Limit in image pixels. A smaller circle or rectangle is dropped without a
                    // message, and finally still repaints.
                    var minTargetSize = 10;
                    if (mAddCircleTarget)
                    {
                        mAddCircleTarget = false;
                        // Matches MouseMove, where the selection side is the diameter. Example: a
                        // width of 100 at zoom 0.5 gives (50+1)/0.5 = 102.
                        var radius = (int)(((selectionArea.Width / 2) + 1) / mZoomXY);
                        if (radius < minTargetSize)
                            return;
                        var center = new Point((int)((selectionPointStart.X + 1) / mZoomXY), (int)((selectionPointStart.Y + 1) / mZoomXY));
                        AddCustomTarget(new LtsCircleTarget(center.X, center.Y, radius));
                    }
                    else if (mAddRectangleTarget)
                    {
                        mAddRectangleTarget = false;
                        var width = (int)((selectionArea.Size.Width + 1) / mZoomXY);
                        var height = (int)((selectionArea.Size.Height + 1) / mZoomXY);
                        if ((width < minTargetSize) || (height < minTargetSize))
                            return;
                        // The top-left corner and the size are both turned into image pixels with
                        // the same +1 rule. Example: a selection 30 px wide at zoom 0.5 gives a
                        // width of 62.
                        var topLeft = new Point((int)((selectionArea.Location.X + 1) / mZoomXY), (int)((selectionArea.Location.Y + 1) / mZoomXY));
                        AddCustomTarget(new LtsRectangleTarget(topLeft.X, topLeft.Y, width, height));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                picImage.Invalidate();
            }
        }

        public void AddCustomTarget(LtsCustomTarget target)
        {
            // New targets get the audio manager's default impact and destroy sounds before they
            // are added.
            target.SetSounds(TelmelinGlobal.AudioManager.DefaultSoundTargetImpact, TelmelinGlobal.AudioManager.DefaultSoundTargetDestroy);
            ++mTargetId;
            mTargetList.Add(mTargetId, target);
            UpdateTargetList();
        }

        private void picImage_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (!mTargetEditFormActive)
                {
                    if (mAddCircleTarget)
                    {

                        // Preview around the press point, using half the larger side. MouseMove
                        // keeps the selection square for circles, so this is the radius.
                        int radius = Math.Max(selectionArea.Width, selectionArea.Height) / 2;
                        var rect = new Rectangle((selectionPointStart.X - radius), (selectionPointStart.Y - radius), (radius * 2), (radius * 2));
                        e.Graphics.DrawEllipse(LtsParameters.TargetPen, rect);
                    }
                    else if (mAddRectangleTarget)
                    {
                        e.Graphics.DrawRectangle(LtsParameters.TargetPen, selectionArea);
                    }
                    else if (mAddPolygonTarget)
                    {
                        // Preview uses the picture box pixel copy of the vertices, including the
                        // loose one at the pointer.
                        e.Graphics.DrawLines(LtsParameters.TargetPen, polygonPointsDrawing.ToArray());
                    }
                }
                DrawAll(e.Graphics);
            }
            catch (Exception ex)
            {
                // Errors are only logged, because Paint runs on every refresh and a message box
                // would appear again and again.
                LtsErrorLog.LogError(ex.Message);
            }
        }

        private void DrawAll(Graphics g)
        {
            foreach (var tg in mTargetList.Values)
            {
                // Targets hold image pixels and are drawn scaled by the current zoom on both axes.
                tg.DrawTarget(g, mZoomXY, mZoomXY);
            }
            if (mCopyTarget)
            {
                mTargetToCopy.DrawTarget(g, mZoomXY, mZoomXY);
            }
        }

        private void btnAddCircleTarget_Click(object sender, EventArgs e)
        {
            // Circle and rectangle turn each other off here. TargetShapeSelected then settles the
            // full one-of-three choice.
            mAddCircleButtonChecked = !mAddCircleButtonChecked;
            if (mAddCircleButtonChecked)
                mAddRectangleButtonChecked = false;
            TargetShapeSelected();
        }

        private void btnAddRectangleTarget_Click(object sender, EventArgs e)
        {
            mAddRectangleButtonChecked = !mAddRectangleButtonChecked;
            if (mAddRectangleButtonChecked)
                mAddCircleButtonChecked = false;
            TargetShapeSelected();
        }

        private void btnAddPolygon_Click(object sender, EventArgs e)
        {
            mAddPolygonButtonChecked = !mAddPolygonButtonChecked;
            // Any click on the polygon button switches circle and rectangle off, whether polygon
            // is being turned on or off.
            mAddCircleButtonChecked = false;
            mAddRectangleButtonChecked = false;
            TargetShapeSelected();
        }

        private void TargetShapeSelected()
        {
            // All three buttons are reset to the panel grey, and only the one still checked turns
            // blue. Circle wins over rectangle, and rectangle over polygon.
            btnAddRectangleTarget.BackColor = Color.FromArgb(80, 80, 80);
            btnAddCircleTarget.BackColor = Color.FromArgb(80, 80, 80);
            btnAddPolygon.BackColor = Color.FromArgb(80, 80, 80);
            this.Cursor = Cursors.Default;
            if (mAddCircleButtonChecked)
            {
                mAddRectangleButtonChecked = false;
                mAddPolygonButtonChecked = false;
                btnAddCircleTarget.BackColor = Color.DodgerBlue;
            }
            else if (mAddRectangleButtonChecked)
            {
                mAddCircleButtonChecked = false;
                mAddPolygonButtonChecked = false;
                btnAddRectangleTarget.BackColor = Color.DodgerBlue;
            }
            else if (mAddPolygonButtonChecked)
            {
                this.Cursor = Cursors.Cross;
                mAddRectangleButtonChecked = false;
                mAddCircleButtonChecked = false;
                // A new polygon starts with no vertices.
                polygonPoints.Clear();
                btnAddPolygon.BackColor = Color.DodgerBlue;
            }
        }

        private void DeleteCustomTarget(LtsCustomTarget tg)
        {
            // Looked up by reference, as in DeleteTargetPicBox. The picture box is found while the
            // key still maps to the target.
            var index = mTargetList.FirstOrDefault(x => x.Value == tg).Key;
            DeleteTargetPicBox(index);
            mTargetList.Remove(index);
            // Keys are renumbered 1..N, because MoveTargetUp and MoveTargetDown take a key for its row.
            List<LtsCustomTarget> lmList = mTargetList.Values.ToList();
            mTargetList.Clear();
            mTargetId = 0;
            foreach (var item in lmList)
            {
                mTargetId++;
                mTargetList.Add(mTargetId, item);
            }
            tg = null;
            UpdateTargetList();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var tg = GetSelectedTarget();
            if (tg == null)
                return;
            DeleteCustomTarget(tg);
        }

        private void deleteTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu strip's Tag holds the target set by ShowContextMenuTarget or by a right
            // click on an image target's box.
            var mi = cmenuEditTarget.GetCurrentParent();
            LtsCustomTarget tg = mi.Tag as LtsCustomTarget;
            DeleteCustomTarget(tg);
        }

        private void editTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var mi = cmenuEditTarget.GetCurrentParent();
            LtsCustomTarget tg = mi.Tag as LtsCustomTarget;
            OpenCustomTargetEditForm(tg);
        }

        private void copyTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var mi = cmenuEditTarget.GetCurrentParent();
            LtsCustomTarget tg = mi.Tag as LtsCustomTarget;
            mTargetToCopy = null;
            // A clone is made, so moving it with the pointer leaves the original in place. It is
            // only added to the list when pasted.
            mTargetToCopy = tg.Clone();
            mCopyTarget = true;
            cmenuPasteTarget.Enabled = mCopyTarget;
        }

        private void pasteTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteCopiedTarget();
        }

        private void PasteCopiedTarget()
        {
            mCopyTarget = false;
            cmenuPasteTarget.Enabled = mCopyTarget;
            mTargetId++;
            // The clone itself is added. A new copy is needed before the next paste.
            mTargetList.Add(mTargetId, mTargetToCopy);
            UpdateTargetList();
        }

        private void OpenCustomTargetEditForm(LtsCustomTarget tg)
        {
            try
            {
                // Editing stays set while the modal dialog is open, so DrawTarget can mark this
                // target. The dialog also gets the whole list.
                tg.Editing = true;
                picImage.Refresh();
                frmTargetEdit frm = new frmTargetEdit(tg);
                frm.OnRefreshTargetsEvent += FrmTgEdit_OnRefreshTargetsEvent;
                frm.CustomTargets = mTargetList.Values.ToList();
                mTargetEditFormActive = true;
                // Blocks until the dialog closes. Its refresh event repaints the image in the
                // meantime, so changes show while editing.
                frm.ShowDialog();
                frm.OnRefreshTargetsEvent -= FrmTgEdit_OnRefreshTargetsEvent;
                frm.Dispose();
                tg.Editing = false;
                UpdateTargetList();
                picImage.Refresh();
                mTargetEditFormActive = false;
            }
            catch (Exception) { }

        }

        private void FrmTgEdit_OnRefreshTargetsEvent(object sender, EventArgs e)
        {
            picImage.Refresh();
        }

        private LtsCustomTarget GetSelectedTarget()
        {
            int index;
            return GetSelectedTarget(out index);
        }

        private LtsCustomTarget GetSelectedTarget(out int index)
        {
            // -1 and null mean no row is selected. Otherwise index is the dictionary key from the
            // hidden column.
            index = -1;
            if (mGridTargets.SelectedRows.Count == 0)
                return null;

            index = int.Parse(mGridTargets.SelectedRows[0].Cells["index"].Value.ToString());
            return mTargetList[index];
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            var tg = GetSelectedTarget();
            if (tg == null)
                return;
            OpenCustomTargetEditForm(tg);
        }

        private void mGridTargets_SelectionChanged(object sender, EventArgs e)
        {
            if (mGridTargets.SelectedRows.Count == 0)
                return;
            if (mSelectionDisabled)
                return;
            // Only the target of the selected row stays marked as selected for drawing.
            foreach (var tg in mTargetList.Values)
                tg.Selected = false;
            var index = int.Parse(mGridTargets.SelectedRows[0].Cells["index"].Value.ToString());
            mTargetList[index].Selected = true;
            picImage.Refresh();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSpecialTarget_Click(object sender, EventArgs e)
        {
            byte[] img;
            string fName;
            // The dialog opens in the target library folder, and the folder of a chosen file is
            // saved as the new library path.
            img = WinSupport.OpenImageFile(TelmelinGlobal.GetTargetLibraryFolder(), out fName);
            if (File.Exists(fName))
            {
                LtsParameters.SetParam(AppParametersEnum.TargetLibraryPath, Path.GetDirectoryName(fName));
            }
            if (img == null)
                return;
            mImageToAdd = img;
            // Arms placement. The next left click on the image calls AddPrecisionTarget at that
            // point.
            mAddPrecisionTarget = true;

        }

        public void AddPrecisionTarget(Point locationPB, Point location)
        {
            // location is in image pixels, as converted by GetPixelZoomValue in
            // picImage_MouseDown.
            LtsPrecisionTarget loTarget = new LtsPrecisionTarget(mImageToAdd, location);
            loTarget.SetSounds(TelmelinGlobal.AudioManager.DefaultSoundTargetImpact, TelmelinGlobal.AudioManager.DefaultSoundTargetDestroy);
            mTargetId++;
            mTargetList.Add(mTargetId, loTarget);
            ShowPrecisionTarget(loTarget, mTargetId);
            UpdateTargetList();
        }

        private void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (mMovingTarget)
            {
                PictureBox pb = sender as PictureBox;
                // e is relative to the moving box, so the offset from the grab point is how far
                // the box must move to stay under the pointer.
                int iDx = e.X - mStartLocation.X;
                int iDy = e.Y - mStartLocation.Y;
                Point newLocation = new Point(iDx + pb.Location.X, iDy + pb.Location.Y);
                pb.Location = newLocation;
            }

        }

        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            // The box's top-left corner in picImage pixels is turned into image pixels and stored,
            // so resizes and redraws keep the dropped position.
            GetPixelZoomValue(pb.Location, out Point pointXY);
            if (mMovingTarget)
            {
                mMovingTarget = false;
                pb.BorderStyle = BorderStyle.None;
                LtsCustomTarget tg = (LtsCustomTarget)pb.Tag;
                tg.TargetLocation = pointXY;
            }
        }

        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            if (e.Button == MouseButtons.Left) // drag
            {
                mMovingTarget = true;
                mStartLocation = e.Location;
                pb.BorderStyle = BorderStyle.FixedSingle;
            }
            if (e.Button == MouseButtons.Right)
            {
                // The box's Tag holds the target, so the shared menu acts on it as on a drawn
                // shape.
                contextMenuTarget.Tag = pb.Tag;
                contextMenuTarget.Show(sender as PictureBox, e.X, e.Y);
                return;
            }

        }

        private void btnMoveTargetUp_Click(object sender, EventArgs e)
        {
            int index;
            var target = GetSelectedTarget(out index);
            if (target == null)
                return;
            MoveTargetUp(index);
        }

        private void btnMoveTargetDown_Click(object sender, EventArgs e)
        {
            int index;
            var target = GetSelectedTarget(out index);
            if (target == null)
                return;
            MoveTargetDown(index);
        }

        private void MoveTargetUp(int index)
        {
            try
            {
                // Keys are 1..N, and row i (0-based) holds key i+1. Example with four targets,
                // moving key 3 up: removing it leaves [1,2,4], inserting at 1 gives [1,3,2,4], and
                // row 1 is reselected.
                if (index == 1)
                    return;
                LtsCustomTarget lmTarget = mTargetList[index];
                mTargetList.Remove(index);
                List<LtsCustomTarget> lmList = mTargetList.Values.ToList();
                lmList.Insert(index - 2, lmTarget);
                mTargetList.Clear();
                mTargetId = 0;
                foreach (var item in lmList)
                {
                    mTargetId++;
                    mTargetList.Add(mTargetId, item);
                }
                UpdateTargetList();
                // Reselects the moved row after the rebuild has cleared the selection.
                mGridTargets.Rows[index - 2].Selected = true;
            }
            catch (Exception) { }
        }


        private void MoveTargetDown(int index)
        {
            try
            {
                // The last key cannot move down. Example: with [1,2,3,4], removing key 2 leaves
                // [1,3,4], inserting at 2 gives [1,3,2,4], and row 2 is reselected.
                if (index == mTargetList.Count)
                    return;
                LtsCustomTarget lmTarget = mTargetList[index];
                mTargetList.Remove(index);
                List<LtsCustomTarget> lmList = mTargetList.Values.ToList();
                lmList.Insert(index, lmTarget);
                mTargetList.Clear();
                mTargetId = 0;
                foreach (var item in lmList)
                {
                    mTargetId++;
                    mTargetList.Add(mTargetId, item);
                }
                UpdateTargetList();
                mGridTargets.Rows[index].Selected = true;
            }
            catch (Exception) { }
        }

        private void frmDrillTargets_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape, which drops a pending copy without adding it.
            if (e.KeyCode == Keys.Escape && mCopyTarget)
            {
                mTargetToCopy = null;
                mCopyTarget = false;
                picImage.Refresh();
            }
        }
    }
}
