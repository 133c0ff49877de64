namespace Agilent.SA.IACUI
{
    partial class ShowHardkey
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Freqbtn = new System.Windows.Forms.Button();
            this.IOputbtn = new System.Windows.Forms.Button();
            this.Autocouplebtn = new System.Windows.Forms.Button();
            this.Markerbtn = new System.Windows.Forms.Button();
            this.Systembtn = new System.Windows.Forms.Button();
            this.Modepresetbtn = new System.Windows.Forms.Button();
            this.Userpresetbtn = new System.Windows.Forms.Button();
            this.Qsavebtn = new System.Windows.Forms.Button();
            this.Peaksearchbtn = new System.Windows.Forms.Button();
            this.Bwbtn = new System.Windows.Forms.Button();
            this.Viewbtn = new System.Windows.Forms.Button();
            this.Spanbtn = new System.Windows.Forms.Button();
            this.Filebtn = new System.Windows.Forms.Button();
            this.Savebtn = new System.Windows.Forms.Button();
            this.Markertobtn = new System.Windows.Forms.Button();
            this.Sourcebtn = new System.Windows.Forms.Button();
            this.Tracebtn = new System.Windows.Forms.Button();
            this.Amptdbtn = new System.Windows.Forms.Button();
            this.Printbtn = new System.Windows.Forms.Button();
            this.Recallbtn = new System.Windows.Forms.Button();
            this.Markerfuncbtn = new System.Windows.Forms.Button();
            this.Triggerbtn = new System.Windows.Forms.Button();
            this.Modesetupbtn = new System.Windows.Forms.Button();
            this.Modebtn = new System.Windows.Forms.Button();
            this.Contbtn = new System.Windows.Forms.Button();
            this.Singlebtn = new System.Windows.Forms.Button();
            this.Restartbtn = new System.Windows.Forms.Button();
            this.Sweepbtn = new System.Windows.Forms.Button();
            this.Meassetupbtn = new System.Windows.Forms.Button();
            this.Measbtn = new System.Windows.Forms.Button();
            this.Fullscreenbtn = new System.Windows.Forms.Button();
            this.Zoombtn = new System.Windows.Forms.Button();
            this.Nextwinbtn = new System.Windows.Forms.Button();
            this.Rightbtn = new System.Windows.Forms.Button();
            this.Enterbtn = new System.Windows.Forms.Button();
            this.Leftbtn = new System.Windows.Forms.Button();
            this.Upbtn = new System.Windows.Forms.Button();
            this.Downbtn = new System.Windows.Forms.Button();
            this.Backspacebtn = new System.Windows.Forms.Button();
            this.Deletebtn = new System.Windows.Forms.Button();
            this.Cancelbtn = new System.Windows.Forms.Button();
            this.Volupbtn = new System.Windows.Forms.Button();
            this.Voldownbtn = new System.Windows.Forms.Button();
            this.btn9 = new System.Windows.Forms.Button();
            this.btn8 = new System.Windows.Forms.Button();
            this.btn7 = new System.Windows.Forms.Button();
            this.Mutebtn = new System.Windows.Forms.Button();
            this.btn6 = new System.Windows.Forms.Button();
            this.btn5 = new System.Windows.Forms.Button();
            this.btn4 = new System.Windows.Forms.Button();
            this.Tabrightbtn = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.Helpbtn = new System.Windows.Forms.Button();
            this.Tableftbtn = new System.Windows.Forms.Button();
            this.Selectbtn = new System.Windows.Forms.Button();
            this.Returnbtn = new System.Windows.Forms.Button();
            this.Negativebtn = new System.Windows.Forms.Button();
            this.dotbtn = new System.Windows.Forms.Button();
            this.btn0 = new System.Windows.Forms.Button();
            this.groupBox1 = new FrontPanelGroupBox();
            this.groupBox6 = new FrontPanelGroupBox();
            this.groupBox7 = new UtilityGroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new MeasurementGroupBox(new System.Windows.Forms.GroupBox[] { this.groupBox1, this.groupBox6 });
            this.Meastitle = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.AttachedRbtn = new System.Windows.Forms.RadioButton();
            this.FloatingRbtn = new System.Windows.Forms.RadioButton();
            this.HideSoftkeyCbx = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // Freqbtn
            // 
            this.Freqbtn.AccessibleDescription = "Frequency";
            this.Freqbtn.BackColor = System.Drawing.Color.DimGray;
            this.Freqbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Freqbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Freqbtn.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.Freqbtn.Location = new System.Drawing.Point(6, 21);
            this.Freqbtn.Name = "Freqbtn";
            this.Freqbtn.Size = new System.Drawing.Size(60, 50);
            this.Freqbtn.TabIndex = 0;
            this.Freqbtn.TabStop = false;
            this.Freqbtn.Text = "FREQ Channel";
            this.Freqbtn.UseVisualStyleBackColor = false;
            this.Freqbtn.Click += new System.EventHandler(this.Freqbtn_Click);
            // 
            // IOputbtn
            // 
            this.IOputbtn.AccessibleDescription = "InputOutput";
            this.IOputbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.IOputbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.IOputbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IOputbtn.Location = new System.Drawing.Point(82, 21);
            this.IOputbtn.Name = "IOputbtn";
            this.IOputbtn.Size = new System.Drawing.Size(60, 50);
            this.IOputbtn.TabIndex = 1;
            this.IOputbtn.TabStop = false;
            this.IOputbtn.Text = "Input/ Output";
            this.IOputbtn.UseVisualStyleBackColor = false;
            this.IOputbtn.Click += new System.EventHandler(this.IOputbtn_Click);
            // 
            // Autocouplebtn
            // 
            this.Autocouplebtn.AccessibleDescription = "AutoCouple";
            this.Autocouplebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Autocouplebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Autocouplebtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Autocouplebtn.Location = new System.Drawing.Point(158, 21);
            this.Autocouplebtn.Name = "Autocouplebtn";
            this.Autocouplebtn.Size = new System.Drawing.Size(60, 50);
            this.Autocouplebtn.TabIndex = 2;
            this.Autocouplebtn.TabStop = false;
            this.Autocouplebtn.Text = "Auto Couple";
            this.Autocouplebtn.UseVisualStyleBackColor = false;
            this.Autocouplebtn.Click += new System.EventHandler(this.Autocouplebtn_Click);
            // 
            // Markerbtn
            // 
            this.Markerbtn.AccessibleDescription = "Marker";
            this.Markerbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Markerbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Markerbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Markerbtn.Location = new System.Drawing.Point(7, 21);
            this.Markerbtn.Name = "Markerbtn";
            this.Markerbtn.Size = new System.Drawing.Size(60, 50);
            this.Markerbtn.TabIndex = 3;
            this.Markerbtn.TabStop = false;
            this.Markerbtn.Text = "Marker";
            this.Markerbtn.UseVisualStyleBackColor = false;
            this.Markerbtn.Click += new System.EventHandler(this.Markerbtn_Click);
            // 
            // Systembtn
            // 
            this.Systembtn.AccessibleDescription = "System";
            this.Systembtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Systembtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Systembtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Systembtn.Location = new System.Drawing.Point(9, 20);
            this.Systembtn.Name = "Systembtn";
            this.Systembtn.Size = new System.Drawing.Size(60, 50);
            this.Systembtn.TabIndex = 4;
            this.Systembtn.TabStop = false;
            this.Systembtn.Text = "System";
            this.Systembtn.UseVisualStyleBackColor = false;
            this.Systembtn.Click += new System.EventHandler(this.Systembtn_Click);
            // 
            // Modepresetbtn
            // 
            this.Modepresetbtn.AccessibleDescription = "ModePreset";
            this.Modepresetbtn.BackColor = System.Drawing.Color.DarkGreen;
            this.Modepresetbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Modepresetbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Modepresetbtn.ForeColor = System.Drawing.Color.White;
            this.Modepresetbtn.Location = new System.Drawing.Point(85, 20);
            this.Modepresetbtn.Name = "Modepresetbtn";
            this.Modepresetbtn.Size = new System.Drawing.Size(60, 50);
            this.Modepresetbtn.TabIndex = 5;
            this.Modepresetbtn.TabStop = false;
            this.Modepresetbtn.Text = "Mode Preset";
            this.Modepresetbtn.UseVisualStyleBackColor = false;
            this.Modepresetbtn.Click += new System.EventHandler(this.Modepresetbtn_Click);
            // 
            // Userpresetbtn
            // 
            this.Userpresetbtn.AccessibleDescription = "UserPreset";
            this.Userpresetbtn.BackColor = System.Drawing.Color.Gainsboro;
            this.Userpresetbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Userpresetbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Userpresetbtn.ForeColor = System.Drawing.Color.Green;
            this.Userpresetbtn.Location = new System.Drawing.Point(85, 87);
            this.Userpresetbtn.Name = "Userpresetbtn";
            this.Userpresetbtn.Size = new System.Drawing.Size(60, 50);
            this.Userpresetbtn.TabIndex = 11;
            this.Userpresetbtn.TabStop = false;
            this.Userpresetbtn.Text = "User Preset";
            this.Userpresetbtn.UseVisualStyleBackColor = false;
            this.Userpresetbtn.Click += new System.EventHandler(this.Userpresetbtn_Click);
            // 
            // Qsavebtn
            // 
            this.Qsavebtn.AccessibleDescription = "QuickSave";
            this.Qsavebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Qsavebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Qsavebtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Qsavebtn.Location = new System.Drawing.Point(9, 87);
            this.Qsavebtn.Name = "Qsavebtn";
            this.Qsavebtn.Size = new System.Drawing.Size(60, 50);
            this.Qsavebtn.TabIndex = 10;
            this.Qsavebtn.TabStop = false;
            this.Qsavebtn.Text = "Quick  Save";
            this.Qsavebtn.UseVisualStyleBackColor = false;
            this.Qsavebtn.Click += new System.EventHandler(this.Qsavebtn_Click);
            // 
            // Peaksearchbtn
            // 
            this.Peaksearchbtn.AccessibleDescription = "PeakSearch";
            this.Peaksearchbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Peaksearchbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Peaksearchbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Peaksearchbtn.Location = new System.Drawing.Point(7, 86);
            this.Peaksearchbtn.Name = "Peaksearchbtn";
            this.Peaksearchbtn.Size = new System.Drawing.Size(60, 50);
            this.Peaksearchbtn.TabIndex = 9;
            this.Peaksearchbtn.TabStop = false;
            this.Peaksearchbtn.Text = "Peak Search";
            this.Peaksearchbtn.UseVisualStyleBackColor = false;
            this.Peaksearchbtn.Click += new System.EventHandler(this.Peaksearchbtn_Click);
            // 
            // Bwbtn
            // 
            this.Bwbtn.AccessibleDescription = "Bw";
            this.Bwbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Bwbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Bwbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Bwbtn.Location = new System.Drawing.Point(158, 86);
            this.Bwbtn.Name = "Bwbtn";
            this.Bwbtn.Size = new System.Drawing.Size(60, 50);
            this.Bwbtn.TabIndex = 8;
            this.Bwbtn.TabStop = false;
            this.Bwbtn.Text = "BW";
            this.Bwbtn.UseVisualStyleBackColor = false;
            this.Bwbtn.Click += new System.EventHandler(this.Bwbtn_Click);
            // 
            // Viewbtn
            // 
            this.Viewbtn.AccessibleDescription = "ViewDisplay";
            this.Viewbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Viewbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Viewbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Viewbtn.Location = new System.Drawing.Point(82, 87);
            this.Viewbtn.Name = "Viewbtn";
            this.Viewbtn.Size = new System.Drawing.Size(60, 50);
            this.Viewbtn.TabIndex = 7;
            this.Viewbtn.TabStop = false;
            this.Viewbtn.Text = "View/ Display";
            this.Viewbtn.UseVisualStyleBackColor = false;
            this.Viewbtn.Click += new System.EventHandler(this.Viewbtn_Click);
            // 
            // Spanbtn
            // 
            this.Spanbtn.AccessibleDescription = "Span";
            this.Spanbtn.BackColor = System.Drawing.Color.DimGray;
            this.Spanbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Spanbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Spanbtn.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.Spanbtn.Location = new System.Drawing.Point(6, 86);
            this.Spanbtn.Name = "Spanbtn";
            this.Spanbtn.Size = new System.Drawing.Size(60, 50);
            this.Spanbtn.TabIndex = 6;
            this.Spanbtn.TabStop = false;
            this.Spanbtn.Text = "SPAN      X Scale";
            this.Spanbtn.UseVisualStyleBackColor = false;
            this.Spanbtn.Click += new System.EventHandler(this.Spanbtn_Click);
            // 
            // Filebtn
            // 
            this.Filebtn.AccessibleDescription = "File";
            this.Filebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Filebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Filebtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Filebtn.Location = new System.Drawing.Point(85, 150);
            this.Filebtn.Name = "Filebtn";
            this.Filebtn.Size = new System.Drawing.Size(60, 50);
            this.Filebtn.TabIndex = 17;
            this.Filebtn.TabStop = false;
            this.Filebtn.Text = "File";
            this.Filebtn.UseVisualStyleBackColor = false;
            this.Filebtn.Click += new System.EventHandler(this.Filebtn_Click);
            // 
            // Savebtn
            // 
            this.Savebtn.AccessibleDescription = "Save";
            this.Savebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Savebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Savebtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Savebtn.Location = new System.Drawing.Point(9, 150);
            this.Savebtn.Name = "Savebtn";
            this.Savebtn.Size = new System.Drawing.Size(60, 50);
            this.Savebtn.TabIndex = 16;
            this.Savebtn.TabStop = false;
            this.Savebtn.Text = "Save";
            this.Savebtn.UseVisualStyleBackColor = false;
            this.Savebtn.Click += new System.EventHandler(this.Savebtn_Click);
            // 
            // Markertobtn
            // 
            this.Markertobtn.AccessibleDescription = "MarkerTo";
            this.Markertobtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Markertobtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Markertobtn.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Markertobtn.Location = new System.Drawing.Point(7, 151);
            this.Markertobtn.Name = "Markertobtn";
            this.Markertobtn.Size = new System.Drawing.Size(60, 50);
            this.Markertobtn.TabIndex = 15;
            this.Markertobtn.TabStop = false;
            this.Markertobtn.Text = "Marker     →";
            this.Markertobtn.UseVisualStyleBackColor = false;
            this.Markertobtn.Click += new System.EventHandler(this.Markertobtn_Click);
            // 
            // Sourcebtn
            // 
            this.Sourcebtn.AccessibleDescription = "Source";
            this.Sourcebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Sourcebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Sourcebtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Sourcebtn.Location = new System.Drawing.Point(158, 151);
            this.Sourcebtn.Name = "Sourcebtn";
            this.Sourcebtn.Size = new System.Drawing.Size(60, 50);
            this.Sourcebtn.TabIndex = 14;
            this.Sourcebtn.TabStop = false;
            this.Sourcebtn.Text = "Source";
            this.Sourcebtn.UseVisualStyleBackColor = false;
            this.Sourcebtn.Click += new System.EventHandler(this.Sourcebtn_Click);
            // 
            // Tracebtn
            // 
            this.Tracebtn.AccessibleDescription = "TraceDetector";
            this.Tracebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Tracebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Tracebtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tracebtn.Location = new System.Drawing.Point(82, 151);
            this.Tracebtn.Name = "Tracebtn";
            this.Tracebtn.Size = new System.Drawing.Size(60, 50);
            this.Tracebtn.TabIndex = 13;
            this.Tracebtn.TabStop = false;
            this.Tracebtn.Text = "Trace/ Detector";
            this.Tracebtn.UseVisualStyleBackColor = false;
            this.Tracebtn.Click += new System.EventHandler(this.Tracebtn_Click);
            // 
            // Amptdbtn
            // 
            this.Amptdbtn.AccessibleDescription = "Amplitude";
            this.Amptdbtn.BackColor = System.Drawing.Color.DimGray;
            this.Amptdbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Amptdbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Amptdbtn.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.Amptdbtn.Location = new System.Drawing.Point(6, 151);
            this.Amptdbtn.Name = "Amptdbtn";
            this.Amptdbtn.Size = new System.Drawing.Size(60, 50);
            this.Amptdbtn.TabIndex = 12;
            this.Amptdbtn.TabStop = false;
            this.Amptdbtn.Text = "AMPTD     Y Scale";
            this.Amptdbtn.UseVisualStyleBackColor = false;
            this.Amptdbtn.Click += new System.EventHandler(this.Amptdbtn_Click);
            // 
            // Printbtn
            // 
            this.Printbtn.AccessibleDescription = "Print";
            this.Printbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Printbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Printbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Printbtn.Location = new System.Drawing.Point(85, 217);
            this.Printbtn.Name = "Printbtn";
            this.Printbtn.Size = new System.Drawing.Size(60, 50);
            this.Printbtn.TabIndex = 23;
            this.Printbtn.TabStop = false;
            this.Printbtn.Text = "Print";
            this.Printbtn.UseVisualStyleBackColor = false;
            this.Printbtn.Click += new System.EventHandler(this.Printbtn_Click);
            // 
            // Recallbtn
            // 
            this.Recallbtn.AccessibleDescription = "Recall";
            this.Recallbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Recallbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Recallbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Recallbtn.Location = new System.Drawing.Point(9, 217);
            this.Recallbtn.Name = "Recallbtn";
            this.Recallbtn.Size = new System.Drawing.Size(60, 50);
            this.Recallbtn.TabIndex = 22;
            this.Recallbtn.TabStop = false;
            this.Recallbtn.Text = "Recall";
            this.Recallbtn.UseVisualStyleBackColor = false;
            this.Recallbtn.Click += new System.EventHandler(this.Recallbtn_Click);
            // 
            // Markerfuncbtn
            // 
            this.Markerfuncbtn.AccessibleDescription = "MarkerFunction";
            this.Markerfuncbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Markerfuncbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Markerfuncbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Markerfuncbtn.Location = new System.Drawing.Point(7, 217);
            this.Markerfuncbtn.Name = "Markerfuncbtn";
            this.Markerfuncbtn.Size = new System.Drawing.Size(60, 50);
            this.Markerfuncbtn.TabIndex = 21;
            this.Markerfuncbtn.TabStop = false;
            this.Markerfuncbtn.Text = "Marker Function";
            this.Markerfuncbtn.UseVisualStyleBackColor = false;
            this.Markerfuncbtn.Click += new System.EventHandler(this.Markerfuncbtn_Click);
            // 
            // Triggerbtn
            // 
            this.Triggerbtn.AccessibleDescription = "Trigger";
            this.Triggerbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Triggerbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Triggerbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Triggerbtn.Location = new System.Drawing.Point(159, 11);
            this.Triggerbtn.Name = "Triggerbtn";
            this.Triggerbtn.Size = new System.Drawing.Size(60, 50);
            this.Triggerbtn.TabIndex = 20;
            this.Triggerbtn.TabStop = false;
            this.Triggerbtn.Text = "Trigger";
            this.Triggerbtn.UseVisualStyleBackColor = false;
            this.Triggerbtn.Click += new System.EventHandler(this.Triggerbtn_Click);
            // 
            // Modesetupbtn
            // 
            this.Modesetupbtn.AccessibleDescription = "ModeSetup";
            this.Modesetupbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Modesetupbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Modesetupbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Modesetupbtn.Location = new System.Drawing.Point(83, 11);
            this.Modesetupbtn.Name = "Modesetupbtn";
            this.Modesetupbtn.Size = new System.Drawing.Size(60, 50);
            this.Modesetupbtn.TabIndex = 19;
            this.Modesetupbtn.TabStop = false;
            this.Modesetupbtn.Text = "Mode Setup";
            this.Modesetupbtn.UseVisualStyleBackColor = false;
            this.Modesetupbtn.Click += new System.EventHandler(this.Modesetupbtn_Click);
            // 
            // Modebtn
            // 
            this.Modebtn.AccessibleDescription = "Mode";
            this.Modebtn.BackColor = System.Drawing.Color.DarkGray;
            this.Modebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Modebtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Modebtn.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.Modebtn.Location = new System.Drawing.Point(6, 11);
            this.Modebtn.Name = "Modebtn";
            this.Modebtn.Size = new System.Drawing.Size(60, 50);
            this.Modebtn.TabIndex = 18;
            this.Modebtn.TabStop = false;
            this.Modebtn.Text = "Mode";
            this.Modebtn.UseVisualStyleBackColor = false;
            this.Modebtn.Click += new System.EventHandler(this.Modebtn_Click);
            // 
            // Contbtn
            // 
            this.Contbtn.AccessibleDescription = "Continuous";
            this.Contbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Contbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Contbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Contbtn.Location = new System.Drawing.Point(389, 78);
            this.Contbtn.Name = "Contbtn";
            this.Contbtn.Size = new System.Drawing.Size(60, 50);
            this.Contbtn.TabIndex = 29;
            this.Contbtn.TabStop = false;
            this.Contbtn.Text = "Cont";
            this.Contbtn.UseVisualStyleBackColor = false;
            this.Contbtn.Click += new System.EventHandler(this.Contbtn_Click);
            // 
            // Singlebtn
            // 
            this.Singlebtn.AccessibleDescription = "Single";
            this.Singlebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Singlebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Singlebtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Singlebtn.Location = new System.Drawing.Point(313, 78);
            this.Singlebtn.Name = "Singlebtn";
            this.Singlebtn.Size = new System.Drawing.Size(60, 50);
            this.Singlebtn.TabIndex = 28;
            this.Singlebtn.TabStop = false;
            this.Singlebtn.Text = "Single";
            this.Singlebtn.UseVisualStyleBackColor = false;
            this.Singlebtn.Click += new System.EventHandler(this.Singlebtn_Click);
            // 
            // Restartbtn
            // 
            this.Restartbtn.AccessibleDescription = "Restart";
            this.Restartbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Restartbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Restartbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Restartbtn.Location = new System.Drawing.Point(234, 78);
            this.Restartbtn.Name = "Restartbtn";
            this.Restartbtn.Size = new System.Drawing.Size(60, 50);
            this.Restartbtn.TabIndex = 27;
            this.Restartbtn.TabStop = false;
            this.Restartbtn.Text = "Restart";
            this.Restartbtn.UseVisualStyleBackColor = false;
            this.Restartbtn.Click += new System.EventHandler(this.Restartbtn_Click);
            // 
            // Sweepbtn
            // 
            this.Sweepbtn.AccessibleDescription = "ControlSweep";
            this.Sweepbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Sweepbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Sweepbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Sweepbtn.Location = new System.Drawing.Point(159, 78);
            this.Sweepbtn.Name = "Sweepbtn";
            this.Sweepbtn.Size = new System.Drawing.Size(60, 50);
            this.Sweepbtn.TabIndex = 26;
            this.Sweepbtn.TabStop = false;
            this.Sweepbtn.Text = "Sweep/ Control";
            this.Sweepbtn.UseVisualStyleBackColor = false;
            this.Sweepbtn.Click += new System.EventHandler(this.Sweepbtn_Click);
            // 
            // Meassetupbtn
            // 
            this.Meassetupbtn.AccessibleDescription = "MeasSetup";
            this.Meassetupbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Meassetupbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Meassetupbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Meassetupbtn.Location = new System.Drawing.Point(83, 78);
            this.Meassetupbtn.Name = "Meassetupbtn";
            this.Meassetupbtn.Size = new System.Drawing.Size(60, 50);
            this.Meassetupbtn.TabIndex = 25;
            this.Meassetupbtn.TabStop = false;
            this.Meassetupbtn.Text = "Meas  Setup";
            this.Meassetupbtn.UseVisualStyleBackColor = false;
            this.Meassetupbtn.Click += new System.EventHandler(this.Meassetupbtn_Click);
            // 
            // Measbtn
            // 
            this.Measbtn.AccessibleDescription = "Meas";
            this.Measbtn.BackColor = System.Drawing.Color.DarkGray;
            this.Measbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Measbtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Measbtn.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.Measbtn.Location = new System.Drawing.Point(6, 78);
            this.Measbtn.Name = "Measbtn";
            this.Measbtn.Size = new System.Drawing.Size(60, 50);
            this.Measbtn.TabIndex = 24;
            this.Measbtn.TabStop = false;
            this.Measbtn.Text = "Meas";
            this.Measbtn.UseVisualStyleBackColor = false;
            this.Measbtn.Click += new System.EventHandler(this.Measbtn_Click);
            // 
            // Fullscreenbtn
            // 
            this.Fullscreenbtn.AccessibleDescription = "FullWindow";
            this.Fullscreenbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Fullscreenbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Fullscreenbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Fullscreenbtn.Location = new System.Drawing.Point(12, 13);
            this.Fullscreenbtn.Name = "Fullscreenbtn";
            this.Fullscreenbtn.Size = new System.Drawing.Size(50, 40);
            this.Fullscreenbtn.TabIndex = 30;
            this.Fullscreenbtn.TabStop = false;
            this.Fullscreenbtn.Text = "Full Screen";
            this.Fullscreenbtn.UseVisualStyleBackColor = false;
            this.Fullscreenbtn.Click += new System.EventHandler(this.Fullscreenbtn_Click);
            // 
            // Zoombtn
            // 
            this.Zoombtn.AccessibleDescription = "ZoomWindow";
            this.Zoombtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Zoombtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Zoombtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Zoombtn.Location = new System.Drawing.Point(66, 13);
            this.Zoombtn.Name = "Zoombtn";
            this.Zoombtn.Size = new System.Drawing.Size(50, 40);
            this.Zoombtn.TabIndex = 31;
            this.Zoombtn.TabStop = false;
            this.Zoombtn.Text = "Zoom";
            this.Zoombtn.UseVisualStyleBackColor = false;
            this.Zoombtn.Click += new System.EventHandler(this.Zoombtn_Click);
            // 
            // Nextwinbtn
            // 
            this.Nextwinbtn.AccessibleDescription = "NextWindow";
            this.Nextwinbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Nextwinbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Nextwinbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Nextwinbtn.Location = new System.Drawing.Point(120, 13);
            this.Nextwinbtn.Name = "Nextwinbtn";
            this.Nextwinbtn.Size = new System.Drawing.Size(50, 40);
            this.Nextwinbtn.TabIndex = 32;
            this.Nextwinbtn.TabStop = false;
            this.Nextwinbtn.Text = "Next Window";
            this.Nextwinbtn.UseVisualStyleBackColor = false;
            this.Nextwinbtn.Click += new System.EventHandler(this.Nextwinbtn_Click);
            // 
            // Rightbtn
            // 
            this.Rightbtn.AccessibleDescription = "Right";
            this.Rightbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Rightbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Rightbtn.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rightbtn.Location = new System.Drawing.Point(120, 104);
            this.Rightbtn.Name = "Rightbtn";
            this.Rightbtn.Size = new System.Drawing.Size(50, 40);
            this.Rightbtn.TabIndex = 35;
            this.Rightbtn.TabStop = false;
            this.Rightbtn.Text = "→";
            this.Rightbtn.UseVisualStyleBackColor = false;
            this.Rightbtn.Click += new System.EventHandler(this.Rightbtn_Click);
            // 
            // Enterbtn
            // 
            this.Enterbtn.AccessibleDescription = "Enter";
            this.Enterbtn.BackColor = System.Drawing.Color.DimGray;
            this.Enterbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Enterbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Enterbtn.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.Enterbtn.Location = new System.Drawing.Point(66, 104);
            this.Enterbtn.Name = "Enterbtn";
            this.Enterbtn.Size = new System.Drawing.Size(50, 40);
            this.Enterbtn.TabIndex = 34;
            this.Enterbtn.TabStop = false;
            this.Enterbtn.Text = "Enter";
            this.Enterbtn.UseVisualStyleBackColor = false;
            this.Enterbtn.Click += new System.EventHandler(this.Enterbtn_Click);
            // 
            // Leftbtn
            // 
            this.Leftbtn.AccessibleDescription = "Left";
            this.Leftbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Leftbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Leftbtn.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Leftbtn.Location = new System.Drawing.Point(12, 104);
            this.Leftbtn.Name = "Leftbtn";
            this.Leftbtn.Size = new System.Drawing.Size(50, 40);
            this.Leftbtn.TabIndex = 33;
            this.Leftbtn.TabStop = false;
            this.Leftbtn.Text = "←";
            this.Leftbtn.UseVisualStyleBackColor = false;
            this.Leftbtn.Click += new System.EventHandler(this.Leftbtn_Click);
            // 
            // Upbtn
            // 
            this.Upbtn.AccessibleDescription = "Up";
            this.Upbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Upbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Upbtn.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Upbtn.Location = new System.Drawing.Point(66, 58);
            this.Upbtn.Name = "Upbtn";
            this.Upbtn.Size = new System.Drawing.Size(50, 40);
            this.Upbtn.TabIndex = 36;
            this.Upbtn.TabStop = false;
            this.Upbtn.Text = "↑";
            this.Upbtn.UseVisualStyleBackColor = false;
            this.Upbtn.Click += new System.EventHandler(this.Upbtn_Click);
            // 
            // Downbtn
            // 
            this.Downbtn.AccessibleDescription = "Down";
            this.Downbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Downbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Downbtn.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Downbtn.Location = new System.Drawing.Point(66, 150);
            this.Downbtn.Name = "Downbtn";
            this.Downbtn.Size = new System.Drawing.Size(50, 40);
            this.Downbtn.TabIndex = 37;
            this.Downbtn.TabStop = false;
            this.Downbtn.Text = "↓";
            this.Downbtn.UseVisualStyleBackColor = false;
            this.Downbtn.Click += new System.EventHandler(this.Downbtn_Click);
            // 
            // Backspacebtn
            // 
            this.Backspacebtn.AccessibleDescription = "Backspace";
            this.Backspacebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Backspacebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Backspacebtn.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Backspacebtn.Location = new System.Drawing.Point(120, 13);
            this.Backspacebtn.Name = "Backspacebtn";
            this.Backspacebtn.Size = new System.Drawing.Size(50, 40);
            this.Backspacebtn.TabIndex = 40;
            this.Backspacebtn.TabStop = false;
            this.Backspacebtn.Text = "Bk Sp  ←";
            this.Backspacebtn.UseVisualStyleBackColor = false;
            this.Backspacebtn.Click += new System.EventHandler(this.Backspacebtn_Click);
            // 
            // Deletebtn
            // 
            this.Deletebtn.AccessibleDescription = "Delete";
            this.Deletebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Deletebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Deletebtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Deletebtn.Location = new System.Drawing.Point(65, 13);
            this.Deletebtn.Name = "Deletebtn";
            this.Deletebtn.Size = new System.Drawing.Size(50, 40);
            this.Deletebtn.TabIndex = 39;
            this.Deletebtn.TabStop = false;
            this.Deletebtn.Text = "Delete";
            this.Deletebtn.UseVisualStyleBackColor = false;
            this.Deletebtn.Click += new System.EventHandler(this.Deletebtn_Click);
            // 
            // Cancelbtn
            // 
            this.Cancelbtn.AccessibleDescription = "Cancel";
            this.Cancelbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Cancelbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cancelbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cancelbtn.Location = new System.Drawing.Point(10, 13);
            this.Cancelbtn.Name = "Cancelbtn";
            this.Cancelbtn.Size = new System.Drawing.Size(50, 40);
            this.Cancelbtn.TabIndex = 38;
            this.Cancelbtn.TabStop = false;
            this.Cancelbtn.Text = "Cancel (Esc)";
            this.Cancelbtn.UseVisualStyleBackColor = false;
            this.Cancelbtn.Click += new System.EventHandler(this.Cancelbtn_Click);
            // 
            // Volupbtn
            // 
            this.Volupbtn.AccessibleDescription = "VolumeUp";
            this.Volupbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Volupbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Volupbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Volupbtn.Location = new System.Drawing.Point(228, 13);
            this.Volupbtn.Name = "Volupbtn";
            this.Volupbtn.Size = new System.Drawing.Size(50, 40);
            this.Volupbtn.TabIndex = 41;
            this.Volupbtn.TabStop = false;
            this.Volupbtn.Text = "Vol Up";
            this.Volupbtn.UseVisualStyleBackColor = false;
            this.Volupbtn.Click += new System.EventHandler(this.Volupbtn_Click);
            // 
            // Voldownbtn
            // 
            this.Voldownbtn.AccessibleDescription = "VolumeDown";
            this.Voldownbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Voldownbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Voldownbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Voldownbtn.Location = new System.Drawing.Point(228, 58);
            this.Voldownbtn.Name = "Voldownbtn";
            this.Voldownbtn.Size = new System.Drawing.Size(50, 40);
            this.Voldownbtn.TabIndex = 45;
            this.Voldownbtn.TabStop = false;
            this.Voldownbtn.Text = "Vol Dn";
            this.Voldownbtn.UseVisualStyleBackColor = false;
            this.Voldownbtn.Click += new System.EventHandler(this.Voldownbtn_Click);
            // 
            // btn9
            // 
            this.btn9.AccessibleDescription = "Number9";
            this.btn9.BackColor = System.Drawing.Color.SkyBlue;
            this.btn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn9.Location = new System.Drawing.Point(120, 58);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(50, 40);
            this.btn9.TabIndex = 44;
            this.btn9.TabStop = false;
            this.btn9.Text = "9";
            this.btn9.UseVisualStyleBackColor = false;
            this.btn9.Click += new System.EventHandler(this.btn9_Click);
            // 
            // btn8
            // 
            this.btn8.AccessibleDescription = "Number8";
            this.btn8.BackColor = System.Drawing.Color.SkyBlue;
            this.btn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn8.Location = new System.Drawing.Point(65, 58);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(50, 40);
            this.btn8.TabIndex = 43;
            this.btn8.TabStop = false;
            this.btn8.Text = "8";
            this.btn8.UseVisualStyleBackColor = false;
            this.btn8.Click += new System.EventHandler(this.btn8_Click);
            // 
            // btn7
            // 
            this.btn7.AccessibleDescription = "Number7";
            this.btn7.BackColor = System.Drawing.Color.SkyBlue;
            this.btn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn7.Location = new System.Drawing.Point(10, 58);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(50, 40);
            this.btn7.TabIndex = 42;
            this.btn7.TabStop = false;
            this.btn7.Text = "7";
            this.btn7.UseVisualStyleBackColor = false;
            this.btn7.Click += new System.EventHandler(this.btn7_Click);
            // 
            // Mutebtn
            // 
            this.Mutebtn.AccessibleDescription = "Mute";
            this.Mutebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Mutebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Mutebtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Mutebtn.Location = new System.Drawing.Point(228, 104);
            this.Mutebtn.Name = "Mutebtn";
            this.Mutebtn.Size = new System.Drawing.Size(50, 40);
            this.Mutebtn.TabIndex = 49;
            this.Mutebtn.TabStop = false;
            this.Mutebtn.Text = "Mute";
            this.Mutebtn.UseVisualStyleBackColor = false;
            this.Mutebtn.Click += new System.EventHandler(this.Mutebtn_Click);
            // 
            // btn6
            // 
            this.btn6.AccessibleDescription = "Number6";
            this.btn6.BackColor = System.Drawing.Color.SkyBlue;
            this.btn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn6.Location = new System.Drawing.Point(120, 104);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(50, 40);
            this.btn6.TabIndex = 48;
            this.btn6.TabStop = false;
            this.btn6.Text = "6";
            this.btn6.UseVisualStyleBackColor = false;
            this.btn6.Click += new System.EventHandler(this.btn6_Click);
            // 
            // btn5
            // 
            this.btn5.AccessibleDescription = "Number5";
            this.btn5.BackColor = System.Drawing.Color.SkyBlue;
            this.btn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn5.Location = new System.Drawing.Point(65, 104);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(50, 40);
            this.btn5.TabIndex = 47;
            this.btn5.TabStop = false;
            this.btn5.Text = "5";
            this.btn5.UseVisualStyleBackColor = false;
            this.btn5.Click += new System.EventHandler(this.btn5_Click);
            // 
            // btn4
            // 
            this.btn4.AccessibleDescription = "Number4";
            this.btn4.BackColor = System.Drawing.Color.SkyBlue;
            this.btn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn4.Location = new System.Drawing.Point(10, 104);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(50, 40);
            this.btn4.TabIndex = 46;
            this.btn4.TabStop = false;
            this.btn4.Text = "4";
            this.btn4.UseVisualStyleBackColor = false;
            this.btn4.Click += new System.EventHandler(this.btn4_Click);
            // 
            // Tabrightbtn
            // 
            this.Tabrightbtn.AccessibleDescription = "Tab";
            this.Tabrightbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Tabrightbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Tabrightbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tabrightbtn.Location = new System.Drawing.Point(228, 196);
            this.Tabrightbtn.Name = "Tabrightbtn";
            this.Tabrightbtn.Size = new System.Drawing.Size(50, 40);
            this.Tabrightbtn.TabIndex = 53;
            this.Tabrightbtn.TabStop = false;
            this.Tabrightbtn.Text = "Tab    ⇥ ";
            this.Tabrightbtn.UseVisualStyleBackColor = false;
            this.Tabrightbtn.Click += new System.EventHandler(this.Tabrightbtn_Click);
            // 
            // btn3
            // 
            this.btn3.AccessibleDescription = "Number3";
            this.btn3.BackColor = System.Drawing.Color.SkyBlue;
            this.btn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn3.Location = new System.Drawing.Point(120, 150);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(50, 40);
            this.btn3.TabIndex = 52;
            this.btn3.TabStop = false;
            this.btn3.Text = "3";
            this.btn3.UseVisualStyleBackColor = false;
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // btn2
            // 
            this.btn2.AccessibleDescription = "Number2";
            this.btn2.BackColor = System.Drawing.Color.SkyBlue;
            this.btn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn2.Location = new System.Drawing.Point(65, 150);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(50, 40);
            this.btn2.TabIndex = 51;
            this.btn2.TabStop = false;
            this.btn2.Text = "2";
            this.btn2.UseVisualStyleBackColor = false;
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // btn1
            // 
            this.btn1.AccessibleDescription = "Number1";
            this.btn1.BackColor = System.Drawing.Color.SkyBlue;
            this.btn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn1.Location = new System.Drawing.Point(10, 150);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(50, 40);
            this.btn1.TabIndex = 50;
            this.btn1.TabStop = false;
            this.btn1.Text = "1";
            this.btn1.UseVisualStyleBackColor = false;
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // Helpbtn
            // 
            this.Helpbtn.AccessibleDescription = "Help";
            this.Helpbtn.BackColor = System.Drawing.Color.DarkGreen;
            this.Helpbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Helpbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Helpbtn.ForeColor = System.Drawing.Color.White;
            this.Helpbtn.Location = new System.Drawing.Point(12, 196);
            this.Helpbtn.Name = "Helpbtn";
            this.Helpbtn.Size = new System.Drawing.Size(50, 40);
            this.Helpbtn.TabIndex = 57;
            this.Helpbtn.TabStop = false;
            this.Helpbtn.Text = "Help";
            this.Helpbtn.UseVisualStyleBackColor = false;
            this.Helpbtn.Click += new System.EventHandler(this.Helpbtn_Click);
            // 
            // Tableftbtn
            // 
            this.Tableftbtn.AccessibleDescription = "TabBack";
            this.Tableftbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Tableftbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Tableftbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tableftbtn.Location = new System.Drawing.Point(174, 196);
            this.Tableftbtn.Name = "Tableftbtn";
            this.Tableftbtn.Size = new System.Drawing.Size(50, 40);
            this.Tableftbtn.TabIndex = 56;
            this.Tableftbtn.TabStop = false;
            this.Tableftbtn.Text = "Tab    ⇤";
            this.Tableftbtn.UseVisualStyleBackColor = false;
            this.Tableftbtn.Click += new System.EventHandler(this.Tableftbtn_Click);
            // 
            // Selectbtn
            // 
            this.Selectbtn.AccessibleDescription = "Select";
            this.Selectbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Selectbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Selectbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Selectbtn.Location = new System.Drawing.Point(120, 196);
            this.Selectbtn.Name = "Selectbtn";
            this.Selectbtn.Size = new System.Drawing.Size(50, 40);
            this.Selectbtn.TabIndex = 55;
            this.Selectbtn.TabStop = false;
            this.Selectbtn.Text = "Select/ Space";
            this.Selectbtn.UseVisualStyleBackColor = false;
            this.Selectbtn.Click += new System.EventHandler(this.Selectbtn_Click);
            // 
            // Returnbtn
            // 
            this.Returnbtn.AccessibleDescription = "ReturnMenu";
            this.Returnbtn.BackColor = System.Drawing.Color.DarkGray;
            this.Returnbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Returnbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Returnbtn.Location = new System.Drawing.Point(66, 196);
            this.Returnbtn.Name = "Returnbtn";
            this.Returnbtn.Size = new System.Drawing.Size(50, 40);
            this.Returnbtn.TabIndex = 54;
            this.Returnbtn.TabStop = false;
            this.Returnbtn.Text = "Return";
            this.Returnbtn.UseVisualStyleBackColor = false;
            this.Returnbtn.Click += new System.EventHandler(this.Returnbtn_Click);
            // 
            // Negativebtn
            // 
            this.Negativebtn.AccessibleDescription = "Minus";
            this.Negativebtn.BackColor = System.Drawing.Color.SkyBlue;
            this.Negativebtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Negativebtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Negativebtn.Location = new System.Drawing.Point(120, 196);
            this.Negativebtn.Name = "Negativebtn";
            this.Negativebtn.Size = new System.Drawing.Size(50, 40);
            this.Negativebtn.TabIndex = 60;
            this.Negativebtn.TabStop = false;
            this.Negativebtn.Text = "-";
            this.Negativebtn.UseVisualStyleBackColor = false;
            this.Negativebtn.Click += new System.EventHandler(this.Negativebtn_Click);
            // 
            // dotbtn
            // 
            this.dotbtn.AccessibleDescription = "Decimal";
            this.dotbtn.BackColor = System.Drawing.Color.SkyBlue;
            this.dotbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dotbtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dotbtn.Location = new System.Drawing.Point(65, 196);
            this.dotbtn.Name = "dotbtn";
            this.dotbtn.Size = new System.Drawing.Size(50, 40);
            this.dotbtn.TabIndex = 59;
            this.dotbtn.TabStop = false;
            this.dotbtn.Text = ".";
            this.dotbtn.UseVisualStyleBackColor = false;
            this.dotbtn.Click += new System.EventHandler(this.dotbtn_Click);
            // 
            // btn0
            // 
            this.btn0.AccessibleDescription = "Number0";
            this.btn0.BackColor = System.Drawing.Color.SkyBlue;
            this.btn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn0.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn0.Location = new System.Drawing.Point(10, 196);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(50, 40);
            this.btn0.TabIndex = 58;
            this.btn0.TabStop = false;
            this.btn0.Text = "0";
            this.btn0.UseVisualStyleBackColor = false;
            this.btn0.Click += new System.EventHandler(this.btn0_Click);
            // 
            // Meastitle
            // 
            this.Meastitle.AccessibleDescription = "Measurement";
            this.Meastitle.AutoSize = false;
            this.Meastitle.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Meastitle.Location = new System.Drawing.Point(83, 63);
            this.Meastitle.Name = "Meastitle";
            this.Meastitle.Size = new System.Drawing.Size(74, 11);
            this.Meastitle.TabIndex = 67;
            this.Meastitle.Text = "MEASUREMENT";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Freqbtn);
            this.groupBox1.Controls.Add(this.Bwbtn);
            this.groupBox1.Controls.Add(this.Sourcebtn);
            this.groupBox1.Controls.Add(this.Tracebtn);
            this.groupBox1.Controls.Add(this.Viewbtn);
            this.groupBox1.Controls.Add(this.Autocouplebtn);
            this.groupBox1.Controls.Add(this.Amptdbtn);
            this.groupBox1.Controls.Add(this.IOputbtn);
            this.groupBox1.Controls.Add(this.Spanbtn);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(7, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 206);
            this.groupBox1.TabIndex = 62;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ANALYZER SETUP";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.Markerbtn);
            this.groupBox6.Controls.Add(this.Peaksearchbtn);
            this.groupBox6.Controls.Add(this.Markerfuncbtn);
            this.groupBox6.Controls.Add(this.Markertobtn);
            this.groupBox6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(234, 13);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(75, 271);
            this.groupBox6.TabIndex = 66;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "MARKER";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.Systembtn);
            this.groupBox7.Controls.Add(this.Printbtn);
            this.groupBox7.Controls.Add(this.Qsavebtn);
            this.groupBox7.Controls.Add(this.Savebtn);
            this.groupBox7.Controls.Add(this.Filebtn);
            this.groupBox7.Controls.Add(this.Recallbtn);
            this.groupBox7.Controls.Add(this.Userpresetbtn);
            this.groupBox7.Controls.Add(this.Modepresetbtn);
            this.groupBox7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(311, 13);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(155, 271);
            this.groupBox7.TabIndex = 66;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "UTILITY";
            this.groupBox7.ControlNames = "QuickSave,Save,Recall:V";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.Mutebtn);
            this.groupBox4.Controls.Add(this.Fullscreenbtn);
            this.groupBox4.Controls.Add(this.Voldownbtn);
            this.groupBox4.Controls.Add(this.Volupbtn);
            this.groupBox4.Controls.Add(this.Returnbtn);
            this.groupBox4.Controls.Add(this.Nextwinbtn);
            this.groupBox4.Controls.Add(this.Tableftbtn);
            this.groupBox4.Controls.Add(this.Tabrightbtn);
            this.groupBox4.Controls.Add(this.Upbtn);
            this.groupBox4.Controls.Add(this.Selectbtn);
            this.groupBox4.Controls.Add(this.Enterbtn);
            this.groupBox4.Controls.Add(this.Helpbtn);
            this.groupBox4.Controls.Add(this.Leftbtn);
            this.groupBox4.Controls.Add(this.Rightbtn);
            this.groupBox4.Controls.Add(this.Zoombtn);
            this.groupBox4.Controls.Add(this.Downbtn);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox4.Location = new System.Drawing.Point(7, 369);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(290, 245);
            this.groupBox4.TabIndex = 65;
            this.groupBox4.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.groupBox7);
            this.groupBox3.Controls.Add(this.groupBox6);
            this.groupBox3.Controls.Add(this.groupBox8);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(7, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(472, 360);
            this.groupBox3.TabIndex = 64;
            this.groupBox3.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.Restartbtn);
            this.groupBox8.Controls.Add(this.Singlebtn);
            this.groupBox8.Controls.Add(this.Contbtn);
            this.groupBox8.Controls.Add(this.Modebtn);
            this.groupBox8.Controls.Add(this.Modesetupbtn);
            this.groupBox8.Controls.Add(this.Measbtn);
            this.groupBox8.Controls.Add(this.Triggerbtn);
            this.groupBox8.Controls.Add(this.Meassetupbtn);
            this.groupBox8.Controls.Add(this.Sweepbtn);
            this.groupBox8.Controls.Add(this.Meastitle);
            this.groupBox8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(7, 219);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(459, 134);
            this.groupBox8.TabIndex = 68;
            this.groupBox8.TabStop = false;
            this.groupBox8.ControlNames = "Mode,ModeSetup:H;Meas,MeasSetup:H;ControlSweep,Restart,Single,Continuous:H";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Cancelbtn);
            this.groupBox2.Controls.Add(this.Negativebtn);
            this.groupBox2.Controls.Add(this.dotbtn);
            this.groupBox2.Controls.Add(this.btn0);
            this.groupBox2.Controls.Add(this.btn3);
            this.groupBox2.Controls.Add(this.btn2);
            this.groupBox2.Controls.Add(this.btn1);
            this.groupBox2.Controls.Add(this.Deletebtn);
            this.groupBox2.Controls.Add(this.btn6);
            this.groupBox2.Controls.Add(this.Backspacebtn);
            this.groupBox2.Controls.Add(this.btn5);
            this.groupBox2.Controls.Add(this.btn7);
            this.groupBox2.Controls.Add(this.btn4);
            this.groupBox2.Controls.Add(this.btn8);
            this.groupBox2.Controls.Add(this.btn9);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(293, 369);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(186, 245);
            this.groupBox2.TabIndex = 63;
            this.groupBox2.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.AttachedRbtn);
            this.groupBox5.Controls.Add(this.FloatingRbtn);
            this.groupBox5.Controls.Add(this.HideSoftkeyCbx);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(7, 620);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(472, 101);
            this.groupBox5.TabIndex = 63;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Setting";
            // 
            // AttachedRbtn
            // 
            this.AttachedRbtn.AutoSize = true;
            this.AttachedRbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AttachedRbtn.Location = new System.Drawing.Point(383, 25);
            this.AttachedRbtn.Name = "AttachedRbtn";
            this.AttachedRbtn.Size = new System.Drawing.Size(73, 18);
            this.AttachedRbtn.TabIndex = 0;
            this.AttachedRbtn.Text = "Attached";
            this.AttachedRbtn.UseVisualStyleBackColor = true;
            this.AttachedRbtn.CheckedChanged += new System.EventHandler(this.Attached_CheckedChanged);
            // 
            // FloatingRbtn
            // 
            this.FloatingRbtn.AutoSize = true;
            this.FloatingRbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FloatingRbtn.Location = new System.Drawing.Point(383, 60);
            this.FloatingRbtn.Name = "FloatingRbtn";
            this.FloatingRbtn.Size = new System.Drawing.Size(67, 18);
            this.FloatingRbtn.TabIndex = 1;
            this.FloatingRbtn.Text = "Floating";
            this.FloatingRbtn.UseVisualStyleBackColor = true;
            this.FloatingRbtn.CheckedChanged += new System.EventHandler(this.Floating_CheckedChanged);
            // 
            // HideSoftkeyCbx
            // 
            this.HideSoftkeyCbx.AutoSize = true;
            this.HideSoftkeyCbx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HideSoftkeyCbx.Location = new System.Drawing.Point(12, 25);
            this.HideSoftkeyCbx.Name = "HideSoftkeyCbx";
            this.HideSoftkeyCbx.Size = new System.Drawing.Size(99, 18);
            this.HideSoftkeyCbx.TabIndex = 2;
            this.HideSoftkeyCbx.TabStop = false;
            this.HideSoftkeyCbx.Text = "Hide Softkeys";
            this.HideSoftkeyCbx.UseVisualStyleBackColor = true;
            this.HideSoftkeyCbx.CheckedChanged += new System.EventHandler(this.HideSoftkey_CheckedChanged);
            // 
            // ShowHardkey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Name = "ShowHardkey";
            this.Size = new System.Drawing.Size(485, 727);
            this.groupBox1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Freqbtn;
        private System.Windows.Forms.Button IOputbtn;
        private System.Windows.Forms.Button Autocouplebtn;
        private System.Windows.Forms.Button Markerbtn;
        private System.Windows.Forms.Button Systembtn;
        private System.Windows.Forms.Button Modepresetbtn;
        private System.Windows.Forms.Button Userpresetbtn;
        private System.Windows.Forms.Button Qsavebtn;
        private System.Windows.Forms.Button Peaksearchbtn;
        private System.Windows.Forms.Button Bwbtn;
        private System.Windows.Forms.Button Viewbtn;
        private System.Windows.Forms.Button Spanbtn;
        private System.Windows.Forms.Button Filebtn;
        private System.Windows.Forms.Button Savebtn;
        private System.Windows.Forms.Button Markertobtn;
        private System.Windows.Forms.Button Sourcebtn;
        private System.Windows.Forms.Button Tracebtn;
        private System.Windows.Forms.Button Amptdbtn;
        private System.Windows.Forms.Button Printbtn;
        private System.Windows.Forms.Button Recallbtn;
        private System.Windows.Forms.Button Markerfuncbtn;
        private System.Windows.Forms.Button Triggerbtn;
        private System.Windows.Forms.Button Modesetupbtn;
        private System.Windows.Forms.Button Modebtn;
        private System.Windows.Forms.Button Contbtn;
        private System.Windows.Forms.Button Singlebtn;
        private System.Windows.Forms.Button Restartbtn;
        private System.Windows.Forms.Button Sweepbtn;
        private System.Windows.Forms.Button Meassetupbtn;
        private System.Windows.Forms.Button Measbtn;
        private System.Windows.Forms.Button Fullscreenbtn;
        private System.Windows.Forms.Button Zoombtn;
        private System.Windows.Forms.Button Nextwinbtn;
        private System.Windows.Forms.Button Rightbtn;
        private System.Windows.Forms.Button Enterbtn;
        private System.Windows.Forms.Button Leftbtn;
        private System.Windows.Forms.Button Upbtn;
        private System.Windows.Forms.Button Downbtn;
        private System.Windows.Forms.Button Backspacebtn;
        private System.Windows.Forms.Button Deletebtn;
        private System.Windows.Forms.Button Cancelbtn;
        private System.Windows.Forms.Button Volupbtn;
        private System.Windows.Forms.Button Voldownbtn;
        private System.Windows.Forms.Button btn9;
        private System.Windows.Forms.Button btn8;
        private System.Windows.Forms.Button btn7;
        private System.Windows.Forms.Button Mutebtn;
        private System.Windows.Forms.Button btn6;
        private System.Windows.Forms.Button btn5;
        private System.Windows.Forms.Button btn4;
        private System.Windows.Forms.Button Tabrightbtn;
        private System.Windows.Forms.Button btn3;
        private System.Windows.Forms.Button btn2;
        private System.Windows.Forms.Button btn1;
        private System.Windows.Forms.Button Helpbtn;
        private System.Windows.Forms.Button Tableftbtn;
        private System.Windows.Forms.Button Selectbtn;
        private System.Windows.Forms.Button Returnbtn;
        private System.Windows.Forms.Button Negativebtn;
        private System.Windows.Forms.Button dotbtn;
        private System.Windows.Forms.Button btn0;
        private FrontPanelGroupBox groupBox1;
        private FrontPanelGroupBox groupBox6;
        private UtilityGroupBox groupBox7;
        private MeasurementGroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton FloatingRbtn;
        private System.Windows.Forms.RadioButton AttachedRbtn;
        private System.Windows.Forms.CheckBox HideSoftkeyCbx;
        private System.Windows.Forms.Label Meastitle;
    }
}
