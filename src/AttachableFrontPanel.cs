/*
 * Builds a front-panel window that splits into a softkey strip on the left and a hardkey panel
 * filling the rest. The constructor creates both child controls. Loading wires the hardkey panel's
 * dock, undock and hide-softkey callbacks back into this form, hooks the owner's resize, and
 * registers a UI-refresh callback with the system application service; closing removes the owner
 * hook and the service callback. Docking itself is handed to a docking manager supplied through
 * the DockingManager setter. Two static helpers post a key to the front panel service and test the
 * hardware option list.
 */
namespace Agilent.SA.IACUI
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.LicenseHandlerInterfaces;
    using Agilent.SA.UI.Common.IACUI.Controls;
    using Agilent.SA.Utils;
    using Agilent.SA.Web;

    public class AttachableFrontPanel : Form
    {
        private ShowHardkey shk;
        private ShowSoftKey ssk;
        SplitterDockingManager dockMgr;
        /// <summary>
        /// Softkey-hidden state: seeded by the constructor, pushed to the hardkey panel at load,
        /// and updated whenever the hardkey panel calls OnHideSoftKeys.
        /// </summary>
        bool isSoftkeyHide;

        /// <summary>
        /// Attachable Front Panel Constructor
        /// </summary>
        /// <param name="menuHeight">menu height</param>
        /// <param name="hideSoftkey">whether hide softkey</param>
        public AttachableFrontPanel(int menuHeight, bool hideSoftkey)
        {
            InitializeComponent();
            Text = ControlsHelper.AddConfigNameToTitle("Front Panel");
            isSoftkeyHide = hideSoftkey;
            
            // Build softkey portion
            ssk = new ShowSoftKey(menuHeight);
            ssk.Dock = DockStyle.Fill;
            splitter.Panel1.Controls.Add(ssk);

            // Build hardkey portion
            shk = new ShowHardkey();
            shk.Dock = DockStyle.Fill;
            splitter.Panel2.Controls.Add(shk);
        }

        /// <summary>
        /// Runs from OnLoad rather than the constructor because it dereferences Owner, which must
        /// be set before the form is shown.
        /// </summary>
        private void PrepareLoad()
        {
            shk.DockFrontPanel = new Action(OnDockFrontPanel);
            shk.UnDockFrontPanel = new Action(OnUnDockFrontPanel);
            shk.OnHideSoftKey = OnHideSoftKeys;
            shk.IsSoftkeyHide = isSoftkeyHide;
            Owner.SizeChanged += new EventHandler(OnCancelDock);
            ISystemApplication systemApplication = InstrumentServiceProvider.GetService<ISystemApplication>();
            // When the service is absent, no refresh callback is registered and the panels are
            // never refreshed through it.
            if (systemApplication != null)
                systemApplication.UpdateVirtualFrontPanelUI = OnUpdateAttachableFrontPanelUI;
        }

        /// <summary>
        /// Write-only; it must be assigned before IsDocked is set to true, because that setter
        /// calls Dock without a null check, while the dock and undock callbacks just skip a null
        /// manager.
        /// </summary>
        public SplitterDockingManager DockingManager
        {
            set { dockMgr = value; }
        }

        public bool IsDocked
        {
            set
            {
                shk.IsDocked = value;
                // Setting false only updates the hardkey panel's flag; it neither moves the owner
                // nor calls UnDock.
                if (value)
                {
                    // Shift the owner window left by half the panel width before docking
                    int leftPos = Owner.Location.X - (this.Width/2);
                    Owner.Location = new Point(leftPos > 0 ? leftPos : 10, Owner.Location.Y);
                    dockMgr.Dock();
                }
            }
        }
        
        protected override void OnClosed(EventArgs e)
        {
            // A fresh delegate still detaches the handler added in PrepareLoad, since delegates
            // compare equal by target and method.
            Owner.SizeChanged -= new EventHandler(OnCancelDock);

            ISystemApplication systemApplication = InstrumentServiceProvider.GetService<ISystemApplication>();
            if (systemApplication != null)
                systemApplication.UpdateVirtualFrontPanelUI = null;

            if (dockMgr != null)
            {
                // Once assigned, the manager is disposed here and the field is cleared, so later
                // dock and undock callbacks do nothing.
                dockMgr.Dispose();
                dockMgr = null;
            }
            base.OnClosed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            PrepareLoad();
            base.OnLoad(e);
        }

        /// <summary>
        /// The key is dropped when no front panel service is registered.
        /// </summary>
        static public void PostKey(KeyType entry)
        {
            IFrontPanel fp = InstrumentServiceProvider.GetService<IFrontPanel>();
            if (fp != null)
                fp.KeyEntry(entry);
        }

        /// <summary>
        /// Returns true when the option list contains any of the five codes as a substring, and
        /// false when it contains none or is null.
        /// </summary>
        static public bool IsSourceKeyAvilable()
        {
            ILicenseHandler licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
            string license = licenseHandler.GetHardwareOptionList(true);
            if (license == null)
                return false;
            if (license.Contains("ESC") || license.Contains("SCS") || license.Contains("SCT") ||
                license.Contains("T03") || license.Contains("T06"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Quietly ignores a null or empty list and a missing hardkey panel.
        /// </summary>
        public void HideHardKeys(List<KeyType> hardkeys)
        {

            if (hardkeys == null)
                return;

            if (hardkeys.Count == 0)
                return;

            if (shk == null)
                return;

            shk.HideHardKeys(hardkeys);
        }

        private void OnDockFrontPanel()
        {
            if (dockMgr != null)
                dockMgr.Dock();
        }

        private void OnUnDockFrontPanel()
        {
            if (dockMgr != null)
                dockMgr.UnDock();
        }

        /// <summary>
        /// Collapsing Panel1 hides the softkey strip and gives its width to the hardkey panel; the
        /// new state is returned to the hardkey panel.
        /// </summary>
        private bool OnHideSoftKeys(bool hide)
        {
            isSoftkeyHide = hide;
            splitter.Panel1Collapsed = isSoftkeyHide;
            return isSoftkeyHide;
        }

        /// <summary>
        /// Runs on every owner resize but acts only when the owner is maximized, and then only
        /// clears the hardkey panel's docked flag.
        /// </summary>
        private void OnCancelDock(Object sender, EventArgs e)
        {
            if (Owner.WindowState == FormWindowState.Maximized)
                shk.IsDocked = false;        
        }

        private void OnUpdateAttachableFrontPanelUI()
        {
            ssk.UpdateUI();
            shk.UpdateUI();
        }

        /// <summary>
        /// Disposes only the designer components; the docking manager is released in OnClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private IContainer components = null;

        /// <summary>
        /// Panel1, the softkey strip, is fixed at 85 pixels and cannot be dragged, so resizing the
        /// window changes only the hardkey panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachableFrontPanel));
            this.splitter = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
            this.splitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitter.IsSplitterFixed = true;
            this.splitter.Location = new System.Drawing.Point(0, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(572, 730);
            this.splitter.SplitterDistance = 85;
            this.splitter.SplitterWidth = 2;
            this.splitter.TabIndex = 0;
            // 
            // AttachableFrontPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 730);
            this.Controls.Add(this.splitter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AttachableFrontPanel";
            this.Text = "Front Panel";
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
            this.splitter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private SplitContainer splitter;
        #endregion
    }
}
