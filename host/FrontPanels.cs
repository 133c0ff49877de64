using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.SA.IACUI;
using Agilent.SA.InstInterfaces;
using Agilent.SA.UI.Common.IACUI.Controls;
using Agilent.SA.Web;
using Keysight.SA.Data;
using Xsa.Presentation.Host.FrontPanel;

namespace SystemPanelsHost
{
    /// <summary>
    /// The front panels as the host program has them: the USB front-panel service (the touch panel's
    /// when it opens, else the older panel's), the strip of the keys a panel lacks beside the view,
    /// the virtual front panel that the main window's "Front Panel" button opens, and the bar under
    /// the view that shows the messages posted.
    /// </summary>
    internal sealed class FrontPanels
    {
        private readonly Startup _startup;
        private readonly IParameter _locale;
        private AttachableFrontPanel _virtualPanel;

        public FrontPanels(Startup startup)
        {
            _startup = startup;
            TouchPanel = new TouchFrontPanel();
            Service = TouchPanel.Initialize() ? new SassiFrontPanelService(TouchPanel) : (IFrontPanelService)new SoftKeyFrontPanelService();
            startup.Instrument.Register<IFrontPanelService>(Service);

            IACMainForm mainForm = startup.MainForm;
            MissingKeys = new MissingFrontPanelKeys(startup.Keys);
            MissingKeys.Dock = DockStyle.Left;
            mainForm.Controls.Add(MissingKeys);
            ToolStrip bar = new ToolStrip();
            bar.Dock = DockStyle.Bottom;
            bar.GripStyle = ToolStripGripStyle.Hidden;
            bar.Items.Add("Front Panel", null, (s, e) => ShowVirtualPanel());
            // the host's print commands beside it
            ToolStripDropDownButton print = new ToolStripDropDownButton("Print");
            print.DropDownItems.Add("Page Setup...", null, (s, e) => startup.Printer.PageSetup());
            print.DropDownItems.Add("Print...", null, (s, e) => startup.Printer.PrintWithDialog());
            print.DropDownItems.Add("Print Window", null, (s, e) => startup.Printer.PrintWindow());
            bar.Items.Add(print);
            // and the latest error or advisory posted
            ToolStripLabel message = new ToolStripLabel();
            bar.Items.Add(message);
            Action<string> show = text => mainForm.SafeBeginInvoke(() => message.Text = text);
            startup.Instrument.Messages.Posted += show;
            mainForm.Disposed += (s, e) => startup.Instrument.Messages.Posted -= show;
            mainForm.Controls.Add(bar);
            // docked after the soft panel column, so the bar lies under the view only
            mainForm.Controls.SetChildIndex(bar, 1);

            _locale = startup.Instrument.Parameter("Locale");
            _locale.AfterValueChanged += OnLocaleChanged;
            mainForm.Disposed += (s, e) => _locale.AfterValueChanged -= OnLocaleChanged;
        }

        public TouchFrontPanel TouchPanel { get; private set; }
        public IFrontPanelService Service { get; private set; }
        public MissingFrontPanelKeys MissingKeys { get; private set; }

        /// <summary>The virtual front panel while it is open, else null.</summary>
        public AttachableFrontPanel VirtualPanel
        {
            get { return _virtualPanel == null || _virtualPanel.IsDisposed ? null : _virtualPanel; }
        }

        /// <summary>Opens the virtual front panel attached beside the main window, or brings it to the front.</summary>
        public AttachableFrontPanel ShowVirtualPanel()
        {
            if (VirtualPanel == null)
            {
                _virtualPanel = new AttachableFrontPanel(0, false);
                _virtualPanel.Owner = _startup.MainForm;
                _virtualPanel.DockingManager = new SplitterDockingManager(_startup.MainForm, _virtualPanel);
                if (!AttachableFrontPanel.IsSourceKeyAvilable())
                {
                    _virtualPanel.HideHardKeys(new List<KeyType> { KeyType.Source });
                }
                _virtualPanel.Show();
                _virtualPanel.IsDocked = true;
            }
            _virtualPanel.Activate();
            return _virtualPanel;
        }

        /// <summary>A language change relabels the virtual front panel.</summary>
        private void OnLocaleChanged(object sender, EventArgs e)
        {
            _startup.MainForm.SafeBeginInvoke((MethodInvoker)Relabel);
        }

        private void Relabel()
        {
            Action update = InstrumentServiceProvider.GetService<ISystemApplication>().UpdateVirtualFrontPanelUI;
            if (update != null)
            {
                update();
            }
        }
    }
}
