namespace VirtualShootingRange
{
    partial class DetectionSettingsFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            syncDetectionCB = new System.Windows.Forms.CheckBox();
            maxLumTB = new System.Windows.Forms.NumericUpDown();
            minLumTB = new System.Windows.Forms.NumericUpDown();
            areaCheckCB = new System.Windows.Forms.CheckBox();
            lumCheckCB = new System.Windows.Forms.CheckBox();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            operatorCB = new System.Windows.Forms.ComboBox();
            bMaxTB = new System.Windows.Forms.NumericUpDown();
            bMinTB = new System.Windows.Forms.NumericUpDown();
            gMaxTB = new System.Windows.Forms.NumericUpDown();
            gMinTB = new System.Windows.Forms.NumericUpDown();
            rMaxTB = new System.Windows.Forms.NumericUpDown();
            rMinTB = new System.Windows.Forms.NumericUpDown();
            useBlueCB = new System.Windows.Forms.CheckBox();
            useGreenCB = new System.Windows.Forms.CheckBox();
            useRedCB = new System.Windows.Forms.CheckBox();
            detectionSchemeDB = new System.Windows.Forms.ComboBox();
            removeSchemeBtn = new System.Windows.Forms.Button();
            addSchemeBtn = new System.Windows.Forms.Button();
            removeProfileBtn = new System.Windows.Forms.Button();
            addProfileScheme = new System.Windows.Forms.Button();
            detectionProfiles = new System.Windows.Forms.ListBox();
            rMaxSlider = new System.Windows.Forms.TrackBar();
            bMaxSlider = new System.Windows.Forms.TrackBar();
            bMinSlider = new System.Windows.Forms.TrackBar();
            gMaxSlider = new System.Windows.Forms.TrackBar();
            gMinSlider = new System.Windows.Forms.TrackBar();
            rMinSlider = new System.Windows.Forms.TrackBar();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            splitter1 = new System.Windows.Forms.Splitter();
            label2 = new System.Windows.Forms.Label();
            detectionSettingsCB = new System.Windows.Forms.ComboBox();
            areaCheckTB = new System.Windows.Forms.NumericUpDown();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)maxLumTB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)minLumTB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bMaxTB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bMinTB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gMaxTB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gMinTB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rMaxTB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rMinTB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rMaxSlider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bMaxSlider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bMinSlider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gMaxSlider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gMinSlider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rMinSlider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)areaCheckTB).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label1.Location = new System.Drawing.Point(13, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(160, 24);
            label1.TabIndex = 0;
            label1.Text = "Detection Settings";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(areaCheckTB);
            panel1.Controls.Add(syncDetectionCB);
            panel1.Controls.Add(maxLumTB);
            panel1.Controls.Add(minLumTB);
            panel1.Controls.Add(areaCheckCB);
            panel1.Controls.Add(lumCheckCB);
            panel1.Controls.Add(label18);
            panel1.Controls.Add(label19);
            panel1.Controls.Add(label13);
            panel1.Controls.Add(label15);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(operatorCB);
            panel1.Controls.Add(bMaxTB);
            panel1.Controls.Add(bMinTB);
            panel1.Controls.Add(gMaxTB);
            panel1.Controls.Add(gMinTB);
            panel1.Controls.Add(rMaxTB);
            panel1.Controls.Add(rMinTB);
            panel1.Controls.Add(useBlueCB);
            panel1.Controls.Add(useGreenCB);
            panel1.Controls.Add(useRedCB);
            panel1.Controls.Add(detectionSchemeDB);
            panel1.Controls.Add(removeSchemeBtn);
            panel1.Controls.Add(addSchemeBtn);
            panel1.Controls.Add(removeProfileBtn);
            panel1.Controls.Add(addProfileScheme);
            panel1.Controls.Add(detectionProfiles);
            panel1.Controls.Add(rMaxSlider);
            panel1.Controls.Add(bMaxSlider);
            panel1.Controls.Add(bMinSlider);
            panel1.Controls.Add(gMaxSlider);
            panel1.Controls.Add(gMinSlider);
            panel1.Controls.Add(rMinSlider);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(label17);
            panel1.Controls.Add(label16);
            panel1.Controls.Add(label14);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(splitter1);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(detectionSettingsCB);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 40);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(746, 394);
            panel1.TabIndex = 1;
            // 
            // syncDetectionCB
            // 
            syncDetectionCB.AutoSize = true;
            syncDetectionCB.Location = new System.Drawing.Point(12, 217);
            syncDetectionCB.Name = "syncDetectionCB";
            syncDetectionCB.Size = new System.Drawing.Size(135, 17);
            syncDetectionCB.TabIndex = 23;
            syncDetectionCB.Text = "Synchronous detection";
            syncDetectionCB.UseVisualStyleBackColor = true;
            syncDetectionCB.CheckedChanged += syncDetectionCB_CheckedChanged;
            // 
            // maxLumTB
            // 
            maxLumTB.DecimalPlaces = 4;
            maxLumTB.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            maxLumTB.Location = new System.Drawing.Point(108, 128);
            maxLumTB.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            maxLumTB.Name = "maxLumTB";
            maxLumTB.Size = new System.Drawing.Size(120, 20);
            maxLumTB.TabIndex = 22;
            maxLumTB.Value = new decimal(new int[] { 1, 0, 0, 0 });
            maxLumTB.ValueChanged += maxLumTB_ValueChanged;
            // 
            // minLumTB
            // 
            minLumTB.DecimalPlaces = 4;
            minLumTB.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            minLumTB.Location = new System.Drawing.Point(108, 107);
            minLumTB.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            minLumTB.Name = "minLumTB";
            minLumTB.Size = new System.Drawing.Size(120, 20);
            minLumTB.TabIndex = 22;
            minLumTB.Value = new decimal(new int[] { 4, 0, 0, 65536 });
            minLumTB.ValueChanged += minLumTB_ValueChanged;
            // 
            // areaCheckCB
            // 
            areaCheckCB.AutoSize = true;
            areaCheckCB.Checked = true;
            areaCheckCB.CheckState = System.Windows.Forms.CheckState.Checked;
            areaCheckCB.Cursor = System.Windows.Forms.Cursors.Default;
            areaCheckCB.Location = new System.Drawing.Point(108, 154);
            areaCheckCB.Name = "areaCheckCB";
            areaCheckCB.Size = new System.Drawing.Size(80, 17);
            areaCheckCB.TabIndex = 21;
            areaCheckCB.Text = "area check";
            areaCheckCB.UseVisualStyleBackColor = true;
            areaCheckCB.CheckedChanged += areaCheckCB_CheckedChanged;
            // 
            // lumCheckCB
            // 
            lumCheckCB.AutoSize = true;
            lumCheckCB.Checked = true;
            lumCheckCB.CheckState = System.Windows.Forms.CheckState.Checked;
            lumCheckCB.Location = new System.Drawing.Point(108, 84);
            lumCheckCB.Name = "lumCheckCB";
            lumCheckCB.Size = new System.Drawing.Size(104, 17);
            lumCheckCB.TabIndex = 21;
            lumCheckCB.Text = "luminosity check";
            lumCheckCB.UseVisualStyleBackColor = true;
            lumCheckCB.CheckedChanged += lumCheckCB_CheckedChanged;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(13, 158);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(62, 13);
            label18.TabIndex = 20;
            label18.Text = "Area check";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(13, 179);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(85, 13);
            label19.TabIndex = 20;
            label19.Text = "radius around hit";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(11, 128);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(74, 13);
            label13.TabIndex = 20;
            label13.Text = "max luminosity";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(13, 88);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(89, 13);
            label15.TabIndex = 20;
            label15.Text = "Luminosity check";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(13, 107);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(71, 13);
            label12.TabIndex = 20;
            label12.Text = "min luminosity";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(13, 66);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(66, 13);
            label10.TabIndex = 20;
            label10.Text = "hit validation";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label8.Location = new System.Drawing.Point(532, 10);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(46, 13);
            label8.TabIndex = 19;
            label8.Text = "operator";
            // 
            // operatorCB
            // 
            operatorCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            operatorCB.FormattingEnabled = true;
            operatorCB.Items.AddRange(new object[] { "And", "Or" });
            operatorCB.Location = new System.Drawing.Point(589, 7);
            operatorCB.Name = "operatorCB";
            operatorCB.Size = new System.Drawing.Size(143, 21);
            operatorCB.TabIndex = 18;
            operatorCB.SelectedIndexChanged += operatorCB_SelectedIndexChanged;
            // 
            // bMaxTB
            // 
            bMaxTB.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            bMaxTB.Location = new System.Drawing.Point(526, 359);
            bMaxTB.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            bMaxTB.Name = "bMaxTB";
            bMaxTB.Size = new System.Drawing.Size(49, 20);
            bMaxTB.TabIndex = 17;
            bMaxTB.ValueChanged += bMaxTB_ValueChanged;
            // 
            // bMinTB
            // 
            bMinTB.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            bMinTB.Location = new System.Drawing.Point(526, 313);
            bMinTB.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            bMinTB.Name = "bMinTB";
            bMinTB.Size = new System.Drawing.Size(49, 20);
            bMinTB.TabIndex = 17;
            bMinTB.ValueChanged += bMinTB_ValueChanged;
            // 
            // gMaxTB
            // 
            gMaxTB.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            gMaxTB.Location = new System.Drawing.Point(529, 238);
            gMaxTB.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            gMaxTB.Name = "gMaxTB";
            gMaxTB.Size = new System.Drawing.Size(49, 20);
            gMaxTB.TabIndex = 17;
            gMaxTB.ValueChanged += gMaxTB_ValueChanged;
            // 
            // gMinTB
            // 
            gMinTB.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            gMinTB.Location = new System.Drawing.Point(529, 197);
            gMinTB.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            gMinTB.Name = "gMinTB";
            gMinTB.Size = new System.Drawing.Size(49, 20);
            gMinTB.TabIndex = 17;
            gMinTB.ValueChanged += gMinTB_ValueChanged;
            // 
            // rMaxTB
            // 
            rMaxTB.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            rMaxTB.Location = new System.Drawing.Point(531, 125);
            rMaxTB.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            rMaxTB.Name = "rMaxTB";
            rMaxTB.Size = new System.Drawing.Size(49, 20);
            rMaxTB.TabIndex = 17;
            rMaxTB.ValueChanged += rMaxTB_ValueChanged;
            // 
            // rMinTB
            // 
            rMinTB.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            rMinTB.Location = new System.Drawing.Point(530, 84);
            rMinTB.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            rMinTB.Name = "rMinTB";
            rMinTB.Size = new System.Drawing.Size(49, 20);
            rMinTB.TabIndex = 17;
            rMinTB.ValueChanged += rMinTB_ValueChanged;
            // 
            // useBlueCB
            // 
            useBlueCB.AutoSize = true;
            useBlueCB.Location = new System.Drawing.Point(584, 262);
            useBlueCB.Name = "useBlueCB";
            useBlueCB.Size = new System.Drawing.Size(68, 17);
            useBlueCB.TabIndex = 16;
            useBlueCB.Text = "Use blue";
            useBlueCB.UseVisualStyleBackColor = true;
            useBlueCB.CheckedChanged += useBlueCB_CheckedChanged;
            // 
            // useGreenCB
            // 
            useGreenCB.AutoSize = true;
            useGreenCB.Location = new System.Drawing.Point(584, 148);
            useGreenCB.Name = "useGreenCB";
            useGreenCB.Size = new System.Drawing.Size(75, 17);
            useGreenCB.TabIndex = 16;
            useGreenCB.Text = "Use green";
            useGreenCB.UseVisualStyleBackColor = true;
            useGreenCB.CheckedChanged += useGreenCB_CheckedChanged;
            // 
            // useRedCB
            // 
            useRedCB.AutoSize = true;
            useRedCB.Location = new System.Drawing.Point(584, 31);
            useRedCB.Name = "useRedCB";
            useRedCB.Size = new System.Drawing.Size(63, 17);
            useRedCB.TabIndex = 16;
            useRedCB.Text = "Use red";
            useRedCB.UseVisualStyleBackColor = true;
            useRedCB.CheckedChanged += useRedCB_CheckedChanged;
            // 
            // detectionSchemeDB
            // 
            detectionSchemeDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            detectionSchemeDB.FormattingEnabled = true;
            detectionSchemeDB.Location = new System.Drawing.Point(283, 39);
            detectionSchemeDB.Name = "detectionSchemeDB";
            detectionSchemeDB.Size = new System.Drawing.Size(237, 21);
            detectionSchemeDB.TabIndex = 15;
            detectionSchemeDB.SelectedIndexChanged += detectionSchemeDB_SelectedIndexChanged;
            // 
            // removeSchemeBtn
            // 
            removeSchemeBtn.Location = new System.Drawing.Point(411, 66);
            removeSchemeBtn.Name = "removeSchemeBtn";
            removeSchemeBtn.Size = new System.Drawing.Size(109, 22);
            removeSchemeBtn.TabIndex = 14;
            removeSchemeBtn.Text = "Remove";
            removeSchemeBtn.UseVisualStyleBackColor = true;
            // 
            // addSchemeBtn
            // 
            addSchemeBtn.Location = new System.Drawing.Point(283, 66);
            addSchemeBtn.Name = "addSchemeBtn";
            addSchemeBtn.Size = new System.Drawing.Size(109, 22);
            addSchemeBtn.TabIndex = 14;
            addSchemeBtn.Text = "Add";
            addSchemeBtn.UseVisualStyleBackColor = true;
            addSchemeBtn.Click += addSchemeBtn_Click;
            // 
            // removeProfileBtn
            // 
            removeProfileBtn.Location = new System.Drawing.Point(411, 362);
            removeProfileBtn.Name = "removeProfileBtn";
            removeProfileBtn.Size = new System.Drawing.Size(109, 22);
            removeProfileBtn.TabIndex = 14;
            removeProfileBtn.Text = "Remove";
            removeProfileBtn.UseVisualStyleBackColor = true;
            // 
            // addProfileScheme
            // 
            addProfileScheme.Location = new System.Drawing.Point(283, 362);
            addProfileScheme.Name = "addProfileScheme";
            addProfileScheme.Size = new System.Drawing.Size(109, 22);
            addProfileScheme.TabIndex = 14;
            addProfileScheme.Text = "Add";
            addProfileScheme.UseVisualStyleBackColor = true;
            addProfileScheme.Click += addProfileScheme_Click;
            // 
            // detectionProfiles
            // 
            detectionProfiles.FormattingEnabled = true;
            detectionProfiles.Location = new System.Drawing.Point(283, 92);
            detectionProfiles.Name = "detectionProfiles";
            detectionProfiles.Size = new System.Drawing.Size(237, 264);
            detectionProfiles.TabIndex = 13;
            detectionProfiles.SelectedIndexChanged += detectionProfiles_SelectedIndexChanged;
            // 
            // rMaxSlider
            // 
            rMaxSlider.BackColor = System.Drawing.SystemColors.ActiveCaption;
            rMaxSlider.Location = new System.Drawing.Point(584, 102);
            rMaxSlider.Maximum = 255;
            rMaxSlider.Name = "rMaxSlider";
            rMaxSlider.Size = new System.Drawing.Size(149, 45);
            rMaxSlider.TabIndex = 11;
            rMaxSlider.Value = 255;
            rMaxSlider.Scroll += rMaxSlider_Scroll;
            // 
            // bMaxSlider
            // 
            bMaxSlider.BackColor = System.Drawing.SystemColors.ActiveCaption;
            bMaxSlider.Location = new System.Drawing.Point(584, 334);
            bMaxSlider.Maximum = 255;
            bMaxSlider.Name = "bMaxSlider";
            bMaxSlider.Size = new System.Drawing.Size(149, 45);
            bMaxSlider.TabIndex = 11;
            bMaxSlider.Value = 255;
            bMaxSlider.Scroll += bMaxSlider_Scroll;
            // 
            // bMinSlider
            // 
            bMinSlider.BackColor = System.Drawing.SystemColors.ActiveCaption;
            bMinSlider.Location = new System.Drawing.Point(584, 285);
            bMinSlider.Maximum = 255;
            bMinSlider.Name = "bMinSlider";
            bMinSlider.Size = new System.Drawing.Size(149, 45);
            bMinSlider.TabIndex = 11;
            bMinSlider.Scroll += bMinSlider_Scroll;
            // 
            // gMaxSlider
            // 
            gMaxSlider.BackColor = System.Drawing.SystemColors.ActiveCaption;
            gMaxSlider.Location = new System.Drawing.Point(584, 215);
            gMaxSlider.Maximum = 255;
            gMaxSlider.Name = "gMaxSlider";
            gMaxSlider.Size = new System.Drawing.Size(149, 45);
            gMaxSlider.TabIndex = 11;
            gMaxSlider.Value = 255;
            gMaxSlider.Scroll += gMaxSlider_Scroll;
            // 
            // gMinSlider
            // 
            gMinSlider.BackColor = System.Drawing.SystemColors.ActiveCaption;
            gMinSlider.Location = new System.Drawing.Point(584, 164);
            gMinSlider.Maximum = 255;
            gMinSlider.Name = "gMinSlider";
            gMinSlider.Size = new System.Drawing.Size(149, 45);
            gMinSlider.TabIndex = 11;
            gMinSlider.Scroll += gMinSlider_Scroll;
            // 
            // rMinSlider
            // 
            rMinSlider.BackColor = System.Drawing.SystemColors.ActiveCaption;
            rMinSlider.Location = new System.Drawing.Point(584, 54);
            rMinSlider.Maximum = 255;
            rMinSlider.Name = "rMinSlider";
            rMinSlider.Size = new System.Drawing.Size(149, 45);
            rMinSlider.TabIndex = 10;
            rMinSlider.Scroll += rMinSlider_Scroll;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label6.Location = new System.Drawing.Point(526, 262);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(41, 20);
            label6.TabIndex = 9;
            label6.Text = "Blue";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label5.Location = new System.Drawing.Point(526, 145);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(54, 20);
            label5.TabIndex = 8;
            label5.Text = "Green";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label11.Location = new System.Drawing.Point(533, 293);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(34, 20);
            label11.TabIndex = 7;
            label11.Text = "min";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label9.Location = new System.Drawing.Point(533, 174);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(34, 20);
            label9.TabIndex = 7;
            label9.Text = "min";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label17.Location = new System.Drawing.Point(529, 336);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(38, 20);
            label17.TabIndex = 7;
            label17.Text = "max";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label16.Location = new System.Drawing.Point(533, 215);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(38, 20);
            label16.TabIndex = 7;
            label16.Text = "max";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label14.Location = new System.Drawing.Point(533, 102);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(38, 20);
            label14.TabIndex = 7;
            label14.Text = "max";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label7.Location = new System.Drawing.Point(533, 61);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(34, 20);
            label7.TabIndex = 7;
            label7.Text = "min";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label4.Location = new System.Drawing.Point(526, 29);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(39, 20);
            label4.TabIndex = 7;
            label4.Text = "Red";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            label3.Location = new System.Drawing.Point(279, 7);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(124, 20);
            label3.TabIndex = 6;
            label3.Text = "Color thresholds";
            // 
            // splitter1
            // 
            splitter1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            splitter1.Location = new System.Drawing.Point(275, 0);
            splitter1.Name = "splitter1";
            splitter1.Size = new System.Drawing.Size(469, 392);
            splitter1.TabIndex = 5;
            splitter1.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(16, 12);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(75, 13);
            label2.TabIndex = 1;
            label2.Text = "detectionType";
            // 
            // detectionSettingsCB
            // 
            detectionSettingsCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            detectionSettingsCB.FormattingEnabled = true;
            detectionSettingsCB.Location = new System.Drawing.Point(16, 31);
            detectionSettingsCB.Name = "detectionSettingsCB";
            detectionSettingsCB.Size = new System.Drawing.Size(152, 21);
            detectionSettingsCB.TabIndex = 0;
            detectionSettingsCB.SelectedIndexChanged += detectionSettingsCB_SelectedIndexChanged;
            // 
            // areaCheckTB
            // 
            areaCheckTB.Location = new System.Drawing.Point(108, 179);
            areaCheckTB.Name = "areaCheckTB";
            areaCheckTB.Size = new System.Drawing.Size(120, 20);
            areaCheckTB.TabIndex = 24;
            areaCheckTB.Value = new decimal(new int[] { 25, 0, 0, 0 });
            areaCheckTB.ValueChanged += areaCheckTB_ValueChanged;
            // 
            // DetectionSettingsFrm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(746, 434);
            Controls.Add(panel1);
            Controls.Add(label1);
            Name = "DetectionSettingsFrm";
            Text = "Detection settings";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)maxLumTB).EndInit();
            ((System.ComponentModel.ISupportInitialize)minLumTB).EndInit();
            ((System.ComponentModel.ISupportInitialize)bMaxTB).EndInit();
            ((System.ComponentModel.ISupportInitialize)bMinTB).EndInit();
            ((System.ComponentModel.ISupportInitialize)gMaxTB).EndInit();
            ((System.ComponentModel.ISupportInitialize)gMinTB).EndInit();
            ((System.ComponentModel.ISupportInitialize)rMaxTB).EndInit();
            ((System.ComponentModel.ISupportInitialize)rMinTB).EndInit();
            ((System.ComponentModel.ISupportInitialize)rMaxSlider).EndInit();
            ((System.ComponentModel.ISupportInitialize)bMaxSlider).EndInit();
            ((System.ComponentModel.ISupportInitialize)bMinSlider).EndInit();
            ((System.ComponentModel.ISupportInitialize)gMaxSlider).EndInit();
            ((System.ComponentModel.ISupportInitialize)gMinSlider).EndInit();
            ((System.ComponentModel.ISupportInitialize)rMinSlider).EndInit();
            ((System.ComponentModel.ISupportInitialize)areaCheckTB).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox detectionSettingsCB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.TrackBar rMaxSlider;
        private System.Windows.Forms.TrackBar bMinSlider;
        private System.Windows.Forms.TrackBar gMinSlider;
        private System.Windows.Forms.TrackBar rMinSlider;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TrackBar bMaxSlider;
        private System.Windows.Forms.TrackBar gMaxSlider;
        private System.Windows.Forms.ListBox detectionProfiles;
        private System.Windows.Forms.Button removeProfileBtn;
        private System.Windows.Forms.Button addProfileScheme;
        private System.Windows.Forms.ComboBox detectionSchemeDB;
        private System.Windows.Forms.Button removeSchemeBtn;
        private System.Windows.Forms.Button addSchemeBtn;
        private System.Windows.Forms.CheckBox useBlueCB;
        private System.Windows.Forms.CheckBox useGreenCB;
        private System.Windows.Forms.CheckBox useRedCB;
        private System.Windows.Forms.NumericUpDown bMaxTB;
        private System.Windows.Forms.NumericUpDown bMinTB;
        private System.Windows.Forms.NumericUpDown gMaxTB;
        private System.Windows.Forms.NumericUpDown gMinTB;
        private System.Windows.Forms.NumericUpDown rMaxTB;
        private System.Windows.Forms.NumericUpDown rMinTB;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox operatorCB;
        private System.Windows.Forms.CheckBox lumCheckCB;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown maxLumTB;
        private System.Windows.Forms.NumericUpDown minLumTB;
        private System.Windows.Forms.CheckBox areaCheckCB;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox syncDetectionCB;
        private System.Windows.Forms.NumericUpDown areaCheckTB;
    }
}
