/*
 * Shows a column of fourteen buttons that each send one fixed key code to the input interface
 * passed to the constructor. Only the constructor that takes that interface wires the Click
 * handlers. A control built with the parameterless constructor shows the buttons but sends
 * nothing. The handlers share no state besides that target, and each maps its button to a distinct
 * code.
 */
namespace Agilent.SA.IACUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Agilent.SA.InstInterfaces;

    public class MissingFrontPanelKeys : UserControl
    {
        /// <summary>
        /// Receives every key code. It stays null with the parameterless constructor, where no
        /// handler that reads it is attached.
        /// </summary>
        IFrontPanelInputXA _mainForm;

        public MissingFrontPanelKeys()
        {
            InitializeComponent();
            // Runs after InitializeComponent has set the text to Marker, so each instance shows
            // exactly one arrow.
            _markerTo.Text += " →";
        }

        /// <summary>
        /// Chains to the parameterless constructor so the buttons exist before their Click events
        /// are subscribed.
        /// </summary>
        public MissingFrontPanelKeys(IFrontPanelInputXA mainForm):this()
        {
            _mainForm = mainForm;
            _span.Click += new System.EventHandler(OnSpanClicked);
            _meas.Click += new System.EventHandler(OnMeasClicked);
            _mode.Click += new System.EventHandler(OnModeClicked);
            _modeSetup.Click += new System.EventHandler(OnModeSetupClicked);
            _markerTo.Click += new System.EventHandler(OnMarkerToClicked);
            _markerFunction.Click += new System.EventHandler(OnMarkerFunctionClicked);
            _continuous.Click += new System.EventHandler(OnContinuousClicked);
            _single.Click += new System.EventHandler(OnSingleClicked);
            _autoCouple.Click += new System.EventHandler(OnAutoCoupleClciked);
            _source.Click += new System.EventHandler(OnSourceClicked);
            _file.Click += new System.EventHandler(OnFileClicked);
            _print.Click += new System.EventHandler(OnPrintClicked);
            _return.Click += new System.EventHandler(OnReturnClicked);
            _fullScreen.Click += new System.EventHandler(OnFullScreenClicked);
        }

        /// <summary>
        /// Each handler passes its code through unchanged; editing a code changes which key the
        /// main form receives, and no two buttons share one.
        /// </summary>
        private void OnModeClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x3004D);
        }

        private void OnSingleClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x60053);
        }

        private void OnPrintClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x20050);
        }

        private void OnFileClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x3004C);
        }

        private void OnSourceClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x60055);
        }

        private void OnAutoCoupleClciked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x30043);
        }

        private void OnContinuousClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x60043);
        }

        private void OnMarkerFunctionClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x60046);
        }

        private void OnMarkerToClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x6004E);
        }

        private void OnModeSetupClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x30045);
        }

        private void OnMeasClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x6004D);
        }

        private void OnSpanClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x30053);
        }

        private void OnReturnClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x30052);
        }

        private void OnFullScreenClicked(object sender, EventArgs e)
        {
            _mainForm.KeyInput(0x30042);
        }

        #region Auto Generated code Missing Front Panel Keys

        private Button _span;

        private Button _meas;

        private Button _mode;

        private Button _modeSetup;

        private Button _markerTo;

        private Button _markerFunction;

        private Button _single;

        private Button _continuous;

        private Button _autoCouple;

        private Button _source;

        private Button _file;

        private Button _print;

        private Button _return;

        private Button _fullScreen;

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer components; the buttons are child controls and are released when
        /// the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the buttons at x = 0, each 75 x 39 with a 51-pixel pitch from y = 7, top to
        /// bottom: Mode, Mode Setup, Meas, Marker, Marker Function, Single, Cont, SPAN, Auto
        /// Couple, Source, File, Print, Full Screen, Return.
        /// </summary>
        private void InitializeComponent()
        {
            this._span = new Button();
            this._meas = new Button();
            this._mode = new Button();
            this._modeSetup = new Button();
            this._markerTo = new Button();
            this._markerFunction = new Button();
            this._single = new Button();
            this._continuous = new Button();
            this._autoCouple = new Button();
            this._source = new Button();
            this._file = new Button();
            this._print = new Button();
            this._return = new Button();
            this._fullScreen = new Button();
            this.SuspendLayout();
            // 
            // _span
            //
            this._span.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._span.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._span.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._span.ForeColor = System.Drawing.Color.White;
            this._span.Location = new System.Drawing.Point(0, 364);
            this._span.Margin = new System.Windows.Forms.Padding(0);
            this._span.Name = "_span";
            this._span.Size = new System.Drawing.Size(75, 39);
            this._span.TabIndex = 0;
            this._span.Text = "SPAN\r\nX Scale";
            this._span.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._span.UseVisualStyleBackColor = false;
            // 
            // _meas
            //
            this._meas.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._meas.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._meas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._meas.ForeColor = System.Drawing.Color.White;
            this._meas.Location = new System.Drawing.Point(0, 109);
            this._meas.Margin = new System.Windows.Forms.Padding(0);
            this._meas.Name = "_meas";
            this._meas.Size = new System.Drawing.Size(75, 39);
            this._meas.TabIndex = 1;
            this._meas.Text = "Meas";
            this._meas.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._meas.UseVisualStyleBackColor = false;
            // 
            // _mode
            //
            this._mode.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._mode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._mode.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._mode.ForeColor = System.Drawing.Color.White;
            this._mode.Location = new System.Drawing.Point(0, 7);
            this._mode.Margin = new System.Windows.Forms.Padding(0);
            this._mode.Name = "_mode";
            this._mode.Size = new System.Drawing.Size(75, 39);
            this._mode.TabIndex = 2;
            this._mode.Text = "Mode";
            this._mode.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._mode.UseVisualStyleBackColor = false;
            // 
            // _modeSetup
            //
            this._modeSetup.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._modeSetup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._modeSetup.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._modeSetup.ForeColor = System.Drawing.Color.White;
            this._modeSetup.Location = new System.Drawing.Point(0, 58);
            this._modeSetup.Margin = new System.Windows.Forms.Padding(0);
            this._modeSetup.Name = "_modeSetup";
            this._modeSetup.Size = new System.Drawing.Size(75, 39);
            this._modeSetup.TabIndex = 3;
            this._modeSetup.Text = "Mode\r\nSetup";
            this._modeSetup.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._modeSetup.UseVisualStyleBackColor = false;
            // 
            // _markerTo
            //
            this._markerTo.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._markerTo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._markerTo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._markerTo.ForeColor = System.Drawing.Color.White;
            this._markerTo.Location = new System.Drawing.Point(0, 160);
            this._markerTo.Margin = new System.Windows.Forms.Padding(0);
            this._markerTo.Name = "_markerTo";
            this._markerTo.Size = new System.Drawing.Size(75, 39);
            this._markerTo.TabIndex = 4;
            this._markerTo.Text = "Marker";
            this._markerTo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._markerTo.UseVisualStyleBackColor = false;
            // 
            // _markerFunction
            //
            this._markerFunction.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._markerFunction.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._markerFunction.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._markerFunction.ForeColor = System.Drawing.Color.White;
            this._markerFunction.Location = new System.Drawing.Point(0, 211);
            this._markerFunction.Margin = new System.Windows.Forms.Padding(0);
            this._markerFunction.Name = "_markerFunction";
            this._markerFunction.Size = new System.Drawing.Size(75, 39);
            this._markerFunction.TabIndex = 5;
            this._markerFunction.Text = "Marker\r\nFunction";
            this._markerFunction.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._markerFunction.UseVisualStyleBackColor = false;
            // 
            // _single
            //
            this._single.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._single.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._single.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._single.ForeColor = System.Drawing.Color.White;
            this._single.Location = new System.Drawing.Point(0, 262);
            this._single.Margin = new System.Windows.Forms.Padding(0);
            this._single.Name = "_single";
            this._single.Size = new System.Drawing.Size(75, 39);
            this._single.TabIndex = 6;
            this._single.Text = "Single";
            this._single.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._single.UseVisualStyleBackColor = false;
            // 
            // _continuous
            //
            this._continuous.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._continuous.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._continuous.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._continuous.ForeColor = System.Drawing.Color.White;
            this._continuous.Location = new System.Drawing.Point(0, 313);
            this._continuous.Margin = new System.Windows.Forms.Padding(0);
            this._continuous.Name = "_continuous";
            this._continuous.Size = new System.Drawing.Size(75, 39);
            this._continuous.TabIndex = 7;
            this._continuous.Text = "Cont";
            this._continuous.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._continuous.UseVisualStyleBackColor = false;
            // 
            // _autoCouple
            //
            this._autoCouple.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._autoCouple.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._autoCouple.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._autoCouple.ForeColor = System.Drawing.Color.White;
            this._autoCouple.Location = new System.Drawing.Point(0, 415);
            this._autoCouple.Margin = new System.Windows.Forms.Padding(0);
            this._autoCouple.Name = "_autoCouple";
            this._autoCouple.Size = new System.Drawing.Size(75, 39);
            this._autoCouple.TabIndex = 8;
            this._autoCouple.Text = "Auto\r\nCouple";
            this._autoCouple.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._autoCouple.UseVisualStyleBackColor = false;
            // 
            // _source
            //
            this._source.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._source.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._source.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._source.ForeColor = System.Drawing.Color.White;
            this._source.Location = new System.Drawing.Point(0, 466);
            this._source.Margin = new System.Windows.Forms.Padding(0);
            this._source.Name = "_source";
            this._source.Size = new System.Drawing.Size(75, 39);
            this._source.TabIndex = 9;
            this._source.Text = "Source";
            this._source.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._source.UseVisualStyleBackColor = false;
            // 
            // _file
            //
            this._file.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._file.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._file.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._file.ForeColor = System.Drawing.Color.White;
            this._file.Location = new System.Drawing.Point(0, 517);
            this._file.Margin = new System.Windows.Forms.Padding(0);
            this._file.Name = "_file";
            this._file.Size = new System.Drawing.Size(75, 39);
            this._file.TabIndex = 10;
            this._file.Text = "File";
            this._file.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._file.UseVisualStyleBackColor = false;
            // 
            // _print
            //
            this._print.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._print.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._print.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._print.ForeColor = System.Drawing.Color.White;
            this._print.Location = new System.Drawing.Point(0, 568);
            this._print.Margin = new System.Windows.Forms.Padding(0);
            this._print.Name = "_print";
            this._print.Size = new System.Drawing.Size(75, 39);
            this._print.TabIndex = 11;
            this._print.Text = "Print";
            this._print.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._print.UseVisualStyleBackColor = false;
            // 
            // _return
            //
            this._return.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._return.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._return.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._return.ForeColor = System.Drawing.Color.White;
            this._return.Location = new System.Drawing.Point(0, 670);
            this._return.Margin = new System.Windows.Forms.Padding(0);
            this._return.Name = "_return";
            this._return.Size = new System.Drawing.Size(75, 39);
            this._return.TabIndex = 12;
            this._return.Text = "Return";
            this._return.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._return.UseVisualStyleBackColor = false;
            // 
            // _fullScreen
            //
            this._fullScreen.BackColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this._fullScreen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._fullScreen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._fullScreen.ForeColor = System.Drawing.Color.White;
            this._fullScreen.Location = new System.Drawing.Point(0, 619);
            this._fullScreen.Margin = new System.Windows.Forms.Padding(0);
            this._fullScreen.Name = "_fullScreen";
            this._fullScreen.Size = new System.Drawing.Size(75, 39);
            this._fullScreen.TabIndex = 13;
            this._fullScreen.Text = "Full\r\nScreen";
            this._fullScreen.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._fullScreen.UseVisualStyleBackColor = false;
            // 
            // MissingFrontPanelKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(51, 103, 163);
            this.Controls.Add(this._fullScreen);
            this.Controls.Add(this._return);
            this.Controls.Add(this._print);
            this.Controls.Add(this._file);
            this.Controls.Add(this._source);
            this.Controls.Add(this._autoCouple);
            this.Controls.Add(this._continuous);
            this.Controls.Add(this._single);
            this.Controls.Add(this._markerFunction);
            this.Controls.Add(this._markerTo);
            this.Controls.Add(this._modeSetup);
            this.Controls.Add(this._mode);
            this.Controls.Add(this._meas);
            this.Controls.Add(this._span);
            this.Name = "MissingFrontPanelKeys";
            this.Size = new System.Drawing.Size(71, 716);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
