using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    /// <summary>
    /// Edits one on-camera or drill target while the caller keeps drawing it: every change is
    /// written to the target at once and OnRefreshTargetsEvent tells the caller to redraw.
    /// </summary>
    public partial class frmTargetEdit : Form
    {
        private LtsCustomTarget mTarget;
        private bool mLoading;

        /// <summary>
        /// The targets the edited one must not collide with (it may be in the list itself).
        /// </summary>
        public List<LtsCustomTarget> CustomTargets { get; set; } = new List<LtsCustomTarget>();

        public event EventHandler<EventArgs> OnRefreshTargetsEvent;

        public frmTargetEdit(LtsCustomTarget target)
        {
            InitializeComponent();
            mTarget = target;
            LoadTarget();
        }

        private void LoadTarget()
        {
            mLoading = true;
            txtName.Text = mTarget.Name;
            nudStrength.Value = mTarget.Strength;
            nudHitValue.Value = mTarget.HitValue;
            chbHideTarget.Checked = mTarget.HideTarget;
            LoadSounds(cmbImpactSound, SoundCategoryEnum.Impact, mTarget.ImpactSound);
            LoadSounds(cmbDestroyedSound, SoundCategoryEnum.TargetEnd, mTarget.DestroyedSound);
            nudImpactVolume.Value = mTarget.ImpactSound.VolumeRelative;
            nudDestroyedVolume.Value = mTarget.DestroyedSound.VolumeRelative;
            mLoading = false;
        }

        private void LoadSounds(ComboBox cmb, SoundCategoryEnum category, LtsSound selected)
        {
            cmb.Items.Clear();
            foreach (var snd in LtsAudioManager.LtsFXSounds.Where(x => x.SoundCategory == category))
            {
                cmb.Items.Add(snd);
            }
            cmb.SelectedItem = selected;
        }

        private void RefreshTargets()
        {
            OnRefreshTargetsEvent?.Invoke(this, EventArgs.Empty);
        }

        private void TargetValueChanged(object sender, EventArgs e)
        {
            if (mLoading)
            {
                return;
            }
            mTarget.Name = txtName.Text;
            mTarget.Strength = (int)nudStrength.Value;
            mTarget.HitValue = (int)nudHitValue.Value;
            mTarget.HideTarget = chbHideTarget.Checked;
            if (cmbImpactSound.SelectedItem is LtsSound impact && cmbDestroyedSound.SelectedItem is LtsSound destroyed)
            {
                mTarget.SetSounds(impact, destroyed);
            }
            mTarget.ImpactSound.VolumeRelative = (int)nudImpactVolume.Value;
            mTarget.DestroyedSound.VolumeRelative = (int)nudDestroyedVolume.Value;
            RefreshTargets();
        }

        private void SoundChanged(object sender, EventArgs e)
        {
            if (mLoading)
            {
                return;
            }
            // The volume boxes show the volume of the sound just chosen.
            mLoading = true;
            nudImpactVolume.Value = (cmbImpactSound.SelectedItem as LtsSound).VolumeRelative;
            nudDestroyedVolume.Value = (cmbDestroyedSound.SelectedItem as LtsSound).VolumeRelative;
            mLoading = false;
            TargetValueChanged(sender, e);
        }

        private void MoveResizeButton_Click(object sender, EventArgs e)
        {
            int step = (int)nudStep.Value;
            try
            {
                if (sender == btnMoveLeft) MoveResizeTarget(-step, 0, 0, 0);
                else if (sender == btnMoveRight) MoveResizeTarget(step, 0, 0, 0);
                else if (sender == btnMoveUp) MoveResizeTarget(0, -step, 0, 0);
                else if (sender == btnMoveDown) MoveResizeTarget(0, step, 0, 0);
                else if (sender == btnWidthMinus) MoveResizeTarget(0, 0, -step, 0);
                else if (sender == btnWidthPlus) MoveResizeTarget(0, 0, step, 0);
                else if (sender == btnHeightMinus) MoveResizeTarget(0, 0, 0, -step);
                else if (sender == btnHeightPlus) MoveResizeTarget(0, 0, 0, step);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Edit Target", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            RefreshTargets();
        }

        /// <summary>
        /// Moves/resizes the target with its own methods; when it then collides with another target
        /// the change is undone and the collision exception is passed on.
        /// </summary>
        private void MoveResizeTarget(int moveX, int moveY, int resizeX, int resizeY)
        {
            Rectangle area = mTarget.DisplayAreaRec(1, 1);
            mTarget.MoveHor(moveX);
            mTarget.MoveVert(moveY);
            mTarget.ResizeX(resizeX);
            mTarget.ResizeY(resizeY);
            try
            {
                foreach (var tg in CustomTargets)
                {
                    if (tg != mTarget)
                    {
                        tg.CheckTargetCollision(mTarget);
                    }
                }
            }
            catch
            {
                // A resize below the minimum size leaves the target as it was, so only a change
                // that took place is undone.
                if (mTarget.DisplayAreaRec(1, 1) != area)
                {
                    mTarget.MoveHor(-moveX);
                    mTarget.MoveVert(-moveY);
                    mTarget.ResizeX(-resizeX);
                    mTarget.ResizeY(-resizeY);
                }
                throw;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
