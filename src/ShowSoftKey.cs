/*
 * Shows seven vertically stacked soft-key buttons; clicking one posts the matching
 * SoftKey1–SoftKey7 key through AttachableFrontPanel.PostKey. The constructor builds the buttons
 * with the designer method, then shifts every child down by the given menu height and relabels the
 * buttons from the VfpSoftKeys resource. UpdateUI can be called again later to reapply those
 * labels.
 */
using System;
using System.Windows.Forms;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Web;
using Keysight.SA.Data;
namespace Agilent.SA.IACUI
{
    public class ShowSoftKey : UserControl
    {
        #region Class Globals
        private System.ComponentModel.IContainer components;
        private Button softkey1Btn;
        private Button softkey2Btn;
        private Button softkey3Btn;
        private Button softkey4Btn;
        private Button softkey5Btn;
        private Button softkey6Btn;
        private Button softkey7Btn;
        #endregion

        #region Constructor
        public ShowSoftKey(int menuHeight)
        {
            // Must run first, because the buttons only exist in Controls after this call, so the
            // shift loop would otherwise find nothing to move.
            InitializeComponent();
            InitialSoftKeys(menuHeight);
        }

        private void InitialSoftKeys(int menuHeight)
        {
            // A zero or negative height leaves the designer positions unchanged, but the labels
            // are still applied below.
            if (menuHeight > 0)
            {
                int x = 0;
                int y = 0;

                foreach (Control control in Controls)
                {
                    x = control.Location.X;
                    // Only Y moves. For example, with menuHeight 30 the first button goes from (5,
                    // 40) to (5, 70), and every button keeps its 95-pixel spacing.
                    y = control.Location.Y + menuHeight;
                    control.Location = new System.Drawing.Point(x, y);
                }
            }
            UpdateUI();
        }

        #endregion
        #region Methods
        /// <summary>
        /// Replaces the designer's fixed "SoftKey n" text, passing each button's index 1–7 as the
        /// only format argument to the resource string.
        /// </summary>
        public void UpdateUI()
        {
            softkey1Btn.Text = string.Format(SoftpanelResources.VfpSoftKeys, 1);
            softkey2Btn.Text = string.Format(SoftpanelResources.VfpSoftKeys, 2);
            softkey3Btn.Text = string.Format(SoftpanelResources.VfpSoftKeys, 3);
            softkey4Btn.Text = string.Format(SoftpanelResources.VfpSoftKeys, 4);
            softkey5Btn.Text = string.Format(SoftpanelResources.VfpSoftKeys, 5);
            softkey6Btn.Text = string.Format(SoftpanelResources.VfpSoftKeys, 6);
            softkey7Btn.Text = string.Format(SoftpanelResources.VfpSoftKeys, 7);
        }
        #endregion
        #region Event Handlers
        private void softkey1_Click(object sender, EventArgs e)
        {
            // Each handler differs only in the key posted, so buttons map one to one onto
            // SoftKey1–SoftKey7.
            AttachableFrontPanel.PostKey(KeyType.SoftKey1);
        }

        private void softkey2_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.SoftKey2);
        }

        private void softkey3_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.SoftKey3);
        }

        private void softkey4_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.SoftKey4);
        }

        private void softkey5_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.SoftKey5);
        }

        private void softkey6_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.SoftKey6);
        }

        private void softkey7_Click(object sender, EventArgs e)
        {
            AttachableFrontPanel.PostKey(KeyType.SoftKey7);
        }

        #endregion
        #region Dispose & Initialization
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call also disposes the child buttons, because they are held in Controls.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.softkey1Btn = new System.Windows.Forms.Button();
            this.softkey2Btn = new System.Windows.Forms.Button();
            this.softkey3Btn = new System.Windows.Forms.Button();
            this.softkey4Btn = new System.Windows.Forms.Button();
            this.softkey5Btn = new System.Windows.Forms.Button();
            this.softkey6Btn = new System.Windows.Forms.Button();
            this.softkey7Btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // softkey1Btn
            // 
            this.softkey1Btn.BackColor = System.Drawing.Color.SkyBlue;
            this.softkey1Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.softkey1Btn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softkey1Btn.Location = new System.Drawing.Point(5, 40);
            this.softkey1Btn.Name = "softkey1Btn";
            this.softkey1Btn.Size = new System.Drawing.Size(75, 81);
            this.softkey1Btn.TabIndex = 1;
            this.softkey1Btn.TabStop = false;
            this.softkey1Btn.Text = "SoftKey 1";
            this.softkey1Btn.UseVisualStyleBackColor = false;
            this.softkey1Btn.Click += new System.EventHandler(this.softkey1_Click);
            // 
            // softkey2Btn
            // 
            this.softkey2Btn.BackColor = System.Drawing.Color.SkyBlue;
            this.softkey2Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.softkey2Btn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softkey2Btn.Location = new System.Drawing.Point(5, 135);
            this.softkey2Btn.Name = "softkey2Btn";
            this.softkey2Btn.Size = new System.Drawing.Size(75, 81);
            this.softkey2Btn.TabIndex = 2;
            this.softkey2Btn.TabStop = false;
            this.softkey2Btn.Text = "SoftKey 2";
            this.softkey2Btn.UseVisualStyleBackColor = false;
            this.softkey2Btn.Click += new System.EventHandler(this.softkey2_Click);
            // 
            // softkey3Btn
            // 
            this.softkey3Btn.BackColor = System.Drawing.Color.SkyBlue;
            this.softkey3Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.softkey3Btn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softkey3Btn.Location = new System.Drawing.Point(5, 230);
            this.softkey3Btn.Name = "softkey3Btn";
            this.softkey3Btn.Size = new System.Drawing.Size(75, 81);
            this.softkey3Btn.TabIndex = 3;
            this.softkey3Btn.TabStop = false;
            this.softkey3Btn.Text = "SoftKey 3";
            this.softkey3Btn.UseVisualStyleBackColor = false;
            this.softkey3Btn.Click += new System.EventHandler(this.softkey3_Click);
            // 
            // softkey4Btn
            // 
            this.softkey4Btn.BackColor = System.Drawing.Color.SkyBlue;
            this.softkey4Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.softkey4Btn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softkey4Btn.Location = new System.Drawing.Point(5, 325);
            this.softkey4Btn.Name = "softkey4Btn";
            this.softkey4Btn.Size = new System.Drawing.Size(75, 81);
            this.softkey4Btn.TabIndex = 4;
            this.softkey4Btn.TabStop = false;
            this.softkey4Btn.Text = "SoftKey 4";
            this.softkey4Btn.UseVisualStyleBackColor = false;
            this.softkey4Btn.Click += new System.EventHandler(this.softkey4_Click);
            // 
            // softkey5Btn
            // 
            this.softkey5Btn.BackColor = System.Drawing.Color.SkyBlue;
            this.softkey5Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.softkey5Btn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softkey5Btn.Location = new System.Drawing.Point(5, 420);
            this.softkey5Btn.Name = "softkey5Btn";
            this.softkey5Btn.Size = new System.Drawing.Size(75, 81);
            this.softkey5Btn.TabIndex = 5;
            this.softkey5Btn.TabStop = false;
            this.softkey5Btn.Text = "SoftKey 5";
            this.softkey5Btn.UseVisualStyleBackColor = false;
            this.softkey5Btn.Click += new System.EventHandler(this.softkey5_Click);
            // 
            // softkey6Btn
            // 
            this.softkey6Btn.BackColor = System.Drawing.Color.SkyBlue;
            this.softkey6Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.softkey6Btn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softkey6Btn.Location = new System.Drawing.Point(5, 515);
            this.softkey6Btn.Name = "softkey6Btn";
            this.softkey6Btn.Size = new System.Drawing.Size(75, 81);
            this.softkey6Btn.TabIndex = 6;
            this.softkey6Btn.TabStop = false;
            this.softkey6Btn.Text = "SoftKey 6";
            this.softkey6Btn.UseVisualStyleBackColor = false;
            this.softkey6Btn.Click += new System.EventHandler(this.softkey6_Click);
            // 
            // softkey7Btn
            // 
            this.softkey7Btn.BackColor = System.Drawing.Color.SkyBlue;
            this.softkey7Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.softkey7Btn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softkey7Btn.Location = new System.Drawing.Point(5, 610);
            this.softkey7Btn.Name = "softkey7Btn";
            this.softkey7Btn.Size = new System.Drawing.Size(75, 81);
            this.softkey7Btn.TabIndex = 7;
            this.softkey7Btn.TabStop = false;
            this.softkey7Btn.Text = "SoftKey 7";
            this.softkey7Btn.UseVisualStyleBackColor = false;
            this.softkey7Btn.Click += new System.EventHandler(this.softkey7_Click);
            // 
            // ShowSoftKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.Controls.Add(this.softkey7Btn);
            this.Controls.Add(this.softkey6Btn);
            this.Controls.Add(this.softkey5Btn);
            this.Controls.Add(this.softkey4Btn);
            this.Controls.Add(this.softkey3Btn);
            this.Controls.Add(this.softkey2Btn);
            this.Controls.Add(this.softkey1Btn);
            this.Name = "ShowSoftKey";
            this.Size = new System.Drawing.Size(85, 768);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
