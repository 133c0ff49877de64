/*
 * A user control that stands in for an instrument's hard-key panel. Every button click posts one
 * KeyType through AttachableFrontPanel.PostKey, and the host is reached through three hooks:
 * DockFrontPanel, UnDockFrontPanel and the HideSoftKey callback. The constructor builds the
 * designer controls, then replaces every caption from SoftpanelResources and selects Attached.
 * HideHardKeys hides buttons whose AccessibleDescription equals a KeyType name, walking nested
 * group boxes recursively. Resizing is delegated to an AutomaticSize helper that exists only from
 * OnLoad onward, so size changes before load are ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Web;


namespace Agilent.SA.IACUI
{
    
    

    public partial class ShowHardkey : UserControl
    {
        /// <summary>
        /// Callback for the Hide Softkeys checkbox, set only through the write-only OnHideSoftKey
        /// property; while it is null, toggling the checkbox has no effect outside this control.
        /// </summary>
        private HideSoftKey onHidesoftkey;
        private bool isSoftkeyHide;
        /// <summary>
        /// Null until OnLoad runs, and OnSizeChanged uses that null to skip resizing during
        /// construction.
        /// </summary>
        private AutomaticSize automaticSize;
        /// <summary>
        /// Receives the checkbox's new Checked state; HideSoftkey_CheckedChanged discards the bool
        /// it returns.
        /// </summary>
        public delegate bool HideSoftKey(bool hide);
        /// <summary>
        /// Public field, null until the host assigns it; Attached_CheckedChanged calls it only when
        /// the Attached radio button becomes checked.
        /// </summary>
        public Action DockFrontPanel;  // attach virtual frontpanel
        public Action UnDockFrontPanel; // undock the virtual frontpanel

        /// <summary>
        /// InitializeComponent must run before Initial, because Initial writes to the buttons and
        /// radio buttons it creates.
        /// </summary>
        public ShowHardkey()
        {
            // Setting Size to 485x727 in here raises OnSizeChanged, which does nothing yet because
            // automaticSize is still null.
            InitializeComponent();
            // Initial checks Attached and so raises Attached_CheckedChanged, but DockFrontPanel
            // cannot have been assigned yet, so the host is not called during construction.
            Initial();
        }
        /// <summary>
        /// Write-only, so nothing can read the callback back. Assigning null turns softkey
        /// notifications off.
        /// </summary>
        public HideSoftKey OnHideSoftKey
        {
            set
            {
                onHidesoftkey = value;
            }
        }

        /// <summary>
        /// Write-only way for the host to push the softkey state into the UI.
        /// </summary>
        public bool IsSoftkeyHide 
        { 
            set
            {
                isSoftkeyHide = value;
                // CheckedChanged fires only when the value actually changes. Setting true while
                // unchecked therefore calls onHidesoftkey(true), while setting the current value
                // calls nothing.
                HideSoftkeyCbx.Checked = isSoftkeyHide;
            } 
        }

        /// <summary>
        /// Write-only. The two radio buttons share groupBox5, so checking one clears the other, and
        /// the matching dock or undock callback fires only when the selection really changes.
        /// Setting true while Attached is already selected invokes nothing.
        /// </summary>
        public bool IsDocked
        {
            set
            {
                if (value)
                {
                    AttachedRbtn.Checked = true;
                }
                else
                {
                    FloatingRbtn.Checked = true;
                }
            }
        }

        //Hide the hard keys list in the parameters
        public void HideHardKeys(List<KeyType> hardkeys)
        {
            // An empty list hides nothing and a null list throws. Each key starts its own full
            // walk of the control tree, so n keys cost n walks. Buttons hidden here are never made
            // visible again by this class.
            foreach (var key in hardkeys)
            {
                HideHardKeys(this, key);
            }
        }

        /// <summary>
        /// The positive width and height check skips zero-sized states. The null check covers the
        /// construction phase before OnLoad has created the helper.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (this.Width > 0 && this.Height > 0 && automaticSize != null)
            {
                automaticSize.ResizeControl(this);
            }

            // Base is called after the children are resized, so SizeChanged subscribers see the
            // resized layout.
            base.OnSizeChanged(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The helper is created at load rather than in the constructor, so Initialize sees the
            // control after InitializeComponent has set every designer position and size.
            automaticSize = new AutomaticSize();
            automaticSize.Initialize(this);
            base.OnLoad(e);
        }

        private void Initial()
        {
            // UpdateUI runs first so the radio buttons already carry localized text when Attached
            // is selected.
            UpdateUI();
            // The default state is Attached
            AttachedRbtn.Checked = true;
            // Assigns the field directly rather than through IsSoftkeyHide, so the checkbox and
            // the onHidesoftkey callback are left untouched.
            isSoftkeyHide = false;
        }

        
        /// <summary>
        /// Public, so it can be called again to refresh captions. Every call overwrites the
        /// designer Text values from SoftpanelResources. Resource strings used with String.Format
        /// take Environment.NewLine as argument {0}, which splits a label such as the Freq key's
        /// onto two lines.
        /// </summary>
        public void UpdateUI()
        {
            Freqbtn.Text = String.Format(SoftpanelResources.VfpFreqChannel, Environment.NewLine);
            Spanbtn.Text = String.Format(SoftpanelResources.VfpSpanXScale, Environment.NewLine);
            Amptdbtn.Text = String.Format(SoftpanelResources.VfpAmptdYScale, Environment.NewLine);
            IOputbtn.Text = String.Format(SoftpanelResources.VfpInputOutput, Environment.NewLine);
            Viewbtn.Text = String.Format(SoftpanelResources.VfpViewDisplay, Environment.NewLine);
            Tracebtn.Text = String.Format(SoftpanelResources.VfpTraceDetector, Environment.NewLine);
            Autocouplebtn.Text = String.Format(SoftpanelResources.VfpAutoCouple, Environment.NewLine);
            Bwbtn.Text = SoftpanelResources.BW;
            Sourcebtn.Text = SoftpanelResources.Source;
            Markerbtn.Text = SoftpanelResources.Marker;
            Peaksearchbtn.Text = String.Format(SoftpanelResources.VfpPeakSearch, Environment.NewLine);
            // Here and for the Tab and backspace keys, the arrow glyph is appended on a new line
            // in code rather than taken from a resource string.
            Markertobtn.Text = SoftpanelResources.Marker + Environment.NewLine + "→";
            Markerfuncbtn.Text = String.Format(SoftpanelResources.VfpMarkerFunction, Environment.NewLine);
            Systembtn.Text = SoftpanelResources.System;
            Qsavebtn.Text = String.Format(SoftpanelResources.VfpQuickSave, Environment.NewLine);
            Savebtn.Text = SoftpanelResources.VfpSave;
            Recallbtn.Text = SoftpanelResources.VfpRecall;
            Modepresetbtn.Text = String.Format(SoftpanelResources.VfpModePreset, Environment.NewLine);
            Userpresetbtn.Text = String.Format(SoftpanelResources.VfpUserPreset, Environment.NewLine);
            Filebtn.Text = SoftpanelResources.VfpFile;
            Printbtn.Text = SoftpanelResources.VfpPrint;
            Modebtn.Text = SoftpanelResources.Mode;
            Measbtn.Text = SoftpanelResources.VfpMeas;
            Modesetupbtn.Text = String.Format(SoftpanelResources.VfpModeSetup, Environment.NewLine);
            Meassetupbtn.Text = String.Format(SoftpanelResources.VfpMeasSetup, Environment.NewLine);
            Triggerbtn.Text = SoftpanelResources.Trigger;
            Sweepbtn.Text = String.Format(SoftpanelResources.VfpSweepControl, Environment.NewLine);
            Restartbtn.Text = SoftpanelResources.VfpRestart;
            Singlebtn.Text = SoftpanelResources.Single;
            Contbtn.Text = SoftpanelResources.VfpContinue;
            Fullscreenbtn.Text = String.Format(SoftpanelResources.VfpFullScreen, Environment.NewLine);
            Zoombtn.Text = SoftpanelResources.VfpZoom;
            Nextwinbtn.Text = String.Format(SoftpanelResources.VfpNextWindow, Environment.NewLine);
            Voldownbtn.Text = SoftpanelResources.VfpVolumeDown;
            Volupbtn.Text = SoftpanelResources.VfpVolumeUp;
            Mutebtn.Text = SoftpanelResources.VfpMute;
            Enterbtn.Text = SoftpanelResources.VfpEnter;
            Helpbtn.Text = SoftpanelResources.VfpHelp;
            Returnbtn.Text = SoftpanelResources.VfpReturn;
            Selectbtn.Text = String.Format(SoftpanelResources.VfpSelectSpace, Environment.NewLine);
            Tableftbtn.Text = SoftpanelResources.VfpTab + Environment.NewLine + "⇤";
            Tabrightbtn.Text = SoftpanelResources.VfpTab + Environment.NewLine + "⇥";
            Cancelbtn.Text = String.Format(SoftpanelResources.VfpCancel, Environment.NewLine);
            Deletebtn.Text = SoftpanelResources.VfpDelete;
            Backspacebtn.Text = SoftpanelResources.VfpBackSpace + Environment.NewLine + "←";

            // groupBox2, groupBox3, groupBox4 and groupBox8 get no title; the measurement block is
            // labelled by Meastitle instead.
            groupBox1.Text = SoftpanelResources.VfpAnalyzerSetup;
            groupBox5.Text = SoftpanelResources.VfpSetting;
            // The Marker resource is reused for both the button and the group title, and is
            // uppercased only for the title.
            groupBox6.Text = SoftpanelResources.Marker.ToUpper();
            groupBox7.Text = SoftpanelResources.VfpUtility;
            Meastitle.Text = SoftpanelResources.Measurement.ToUpper();
            HideSoftkeyCbx.Text = SoftpanelResources.VfpHideSoftkeys;
            FloatingRbtn.Text = SoftpanelResources.VfpFloating;
            AttachedRbtn.Text = SoftpanelResources.VfpAttach;
        }


        /// <summary>
        /// Recursive depth-first walk. A Button is hidden when its AccessibleDescription equals
        /// key.ToString(); for example, KeyType.TabBack matches Tableftbtn, whose description is
        /// TabBack, not its name or caption. Every button set up in the designer has a description,
        /// and a button without one would make Equals throw. Non-button controls such as group
        /// boxes and labels are never hidden but are still searched.
        /// </summary>
        private void HideHardKeys(Control controls, KeyType key)
        {
            foreach (Control control in controls.Controls)
            {
                Button b = control as System.Windows.Forms.Button;
                if (b != null && b.AccessibleDescription.Equals(key.ToString()))
                {
                    b.Visible = false;
                }

                // Keys sit two levels deep (groupBox3 holds groupBox1, which holds Freqbtn), so
                // descending into any control with children is what makes every key reachable.
                if (control.Controls.Count > 0)
                {
                    HideHardKeys(control, key);
                }
            }
        }

        /// <summary>
        /// Each click handler from here on posts exactly one KeyType, and in every case that
        /// KeyType's name equals the button's AccessibleDescription. A renamed enum member or
        /// description must change in both places, or HideHardKeys will stop finding the button.
        /// </summary>
        private void Freqbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Frequency);
        }
        private void Spanbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Span);
        }

        private void Amptdbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Amplitude);
        }

        private void Modebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Mode);
        }

        private void Measbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Meas);
        }

        private void IOputbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.InputOutput);
        }

        private void Viewbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.ViewDisplay);
        }

        private void Tracebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.TraceDetector);
        }

        private void Modesetupbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.ModeSetup);
        }

        private void Meassetupbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.MeasSetup);
        }

        private void Autocouplebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.AutoCouple);
        }

        private void Bwbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Bw);
        }

        private void Sourcebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Source);
        }

        private void Triggerbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Trigger);
        }

        private void Sweepbtn_Click(object sender, EventArgs e)
        {
            // The button captioned Sweep/Control posts ControlSweep, matching its description
            // rather than its caption.
            AttachableFrontPanel.PostKey(KeyType.ControlSweep);
        }

        private void Markerbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Marker);
        }

        private void Peaksearchbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.PeakSearch);
        }

        private void Markertobtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.MarkerTo);
        }

        private void Markerfuncbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.MarkerFunction);
        }

        private void Restartbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Restart);
        }

        private void Systembtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.System);
        }

        private void Qsavebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.QuickSave);
        }

        private void Savebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Save);
        }

        private void Recallbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Recall);
        }

        private void Singlebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Single);
        }

        private void Modepresetbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.ModePreset);
        }

        private void Userpresetbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.UserPreset);
        }

        private void Filebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.File);
        }

        private void Printbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Print);
        }

        private void Contbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Continuous);
        }

        /// <summary>
        /// The window keys post FullWindow, ZoomWindow and NextWindow, not names taken from the
        /// button captions.
        /// </summary>
        private void Fullscreenbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.FullWindow);
        }

        private void Zoombtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.ZoomWindow);
        }

        private void Nextwinbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.NextWindow);
        }

        private void Enterbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Enter);
        }

        private void Leftbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Left);
        }

        private void Rightbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Right);
        }

        private void Upbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Up);
        }

        private void Downbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Down);
        }

        private void Helpbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Help);
        }

        private void Returnbtn_Click(object sender, EventArgs e)
        {
            // The Return key posts ReturnMenu, and Select/Space posts Select.
            AttachableFrontPanel.PostKey(KeyType.ReturnMenu);
        }

        private void Selectbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Select);
        }

        /// <summary>
        /// The left Tab key sends TabBack and the right one sends Tab. The pairing rests on the
        /// handler names, not on screen position.
        /// </summary>
        private void Tableftbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.TabBack);
        }

        private void Tabrightbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Tab);
        }

        private void Volupbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.VolumeUp);
        }

        private void Voldownbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.VolumeDown);
        }

        private void Mutebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Mute);
        }

        private void Cancelbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Cancel);
        }

        private void Deletebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Delete);
        }

        private void Backspacebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Backspace);
        }

        /// <summary>
        /// The decimal point and minus keys post Decimal and Minus. Both sit in the numeric group
        /// beside Number0.
        /// </summary>
        private void dotbtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Decimal);
        }

        private void Negativebtn_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Minus);
        }

        private void btn0_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number0);
        }

        private void btn1_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number1);
        }

        private void btn2_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number2);
        }

        private void btn3_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number3);
        }

        private void btn4_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number4);
        }

        private void btn5_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number5);
        }

        private void btn6_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number6);
        }

        private void btn7_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number7);
        }

        private void btn8_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number8);
        }

        private void btn9_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.Number9);
        }

        /// <summary>
        /// Fires both when the button becomes checked and when it becomes unchecked; the Checked
        /// test drops the unchecking half, so one switch to Attached docks once.
        /// </summary>
        private void Attached_CheckedChanged(object sender, EventArgs e)
        {
            if (AttachedRbtn.Checked && DockFrontPanel != null)
            {
                DockFrontPanel();
            }
        }

        /// <summary>
        /// Same pattern as Attached: switching from Attached to Floating raises both handlers, but
        /// only this one acts.
        /// </summary>
        private void Floating_CheckedChanged(object sender, EventArgs e)
        {
            if (FloatingRbtn.Checked && UnDockFrontPanel != null)
            {
                UnDockFrontPanel();
            }
        }

        /// <summary>
        /// Forwards the checkbox state whether the user or the IsSoftkeyHide setter changed it.
        /// </summary>
        private void HideSoftkey_CheckedChanged(object sender, EventArgs e)
        {
            if (onHidesoftkey != null)
            {
                onHidesoftkey(HideSoftkeyCbx.Checked);
            }
        }

    }
}
