// Stand-in for the instrument framework's application layer (Agilent.SA.Application): the help provider,
// common messages, the application view and the alpha editor soft panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.InstInterfaces;
using Keysight.SA.AppCommon;

namespace Agilent.SA.Application
{
    /// <summary>The help system: while State is on, keys show their help topic instead of acting.</summary>
    public static class AppHelpProvider
    {
        public static bool State { get; set; }

        /// <summary>The help topics shown, newest last.</summary>
        public static readonly List<string> Shown = new List<string>();

        /// <summary>
        /// In this stub a help request only appends the context number, or the application and
        /// number, to Shown and displays nothing, whereas the instrument's help provider opens the
        /// help topic.
        /// </summary>
        public static void Show(int helpContext)
        {
            Shown.Add(helpContext.ToString());
        }

        public static void Show(string application, int helpContext)
        {
            Shown.Add(application + ":" + helpContext);
        }
    }

    public static class ApplicationResourceHelper
    {
        public enum SoftpanelKeys
        {
            More, On, Off
        }

        public static string GetMessage(Enum key)
        {
            if (key is SoftpanelKeys)
            {
                return key.ToString();
            }
            if (key is CommonResources && (CommonResources)key == CommonResources.REFERENCE_FREQ_EM_NOT_READY)
            {
                return "External mixer not ready";
            }
            // In this stub every key not handled above comes back as its enum member name, not as
            // a message text looked up in the resource catalog.
            return key.ToString();
        }
    }

    /// <summary>The view of the current application: its measurement view.</summary>
    public class ApplicationView : IApplicationView
    {
        public ApplicationView(MeasurementViewContainer measurementView)
        {
            ActiveMeasurementView = measurementView;
        }

        public object ActiveMeasurementView { get; private set; }
    }

    public class MeasurementViewContainer : Panel
    {
    }

    public class StringEventArgs : EventArgs
    {
        public StringEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    /// <summary>A soft panel that edits a text: Done goes back and reports the text, Cancel goes back.</summary>
    public class AlphaEditorPanel : SoftPanel
    {
        private readonly TextBox _editBox = new TextBox();
        private readonly ImmediateActionButton _done = new ImmediateActionButton();
        private readonly ImmediateActionButton _cancel = new ImmediateActionButton();

        public AlphaEditorPanel(MeasurementViewContainer view)
        {
            Title = "Alpha Editor";
            _editBox.Location = new Point(2, SoftKey.KeyTop + 2 * SoftKey.KeyPitch + 20);
            _editBox.Width = 150;
            _done.LabelText1 = "Done";
            _done.Location = new Point(1, SoftKey.KeyTop);
            _done.Click += (s, e) => Finish(DoneEvent, new StringEventArgs(_editBox.Text));
            _cancel.LabelText1 = "Cancel";
            _cancel.Location = new Point(1, SoftKey.KeyTop + SoftKey.KeyPitch);
            _cancel.Click += (s, e) => Finish(CancelEvent, EventArgs.Empty);
            Controls.Add(_done);
            Controls.Add(_cancel);
            Controls.Add(_editBox);
        }

        public event EventHandler DoneEvent;
        public event EventHandler CancelEvent;

        public override string Text
        {
            get { return _editBox.Text; }
            set { _editBox.Text = value; }
        }

        public void ShowEditBox(string text)
        {
            _editBox.Text = text ?? string.Empty;
        }

        private void Finish(EventHandler handler, EventArgs e)
        {
            SoftPanelContainer container = ParentControl as SoftPanelContainer;
            if (container != null)
            {
                container.Previous();
            }
            handler?.Invoke(this, e);
        }
    }

    /// <summary>A loaded application (mode) and its SCPI extender.</summary>
    public class ApplicationBase
    {
        public ScpiExtender ScpiExtender { get; set; } = new ScpiExtender();
        public object CurrentMeasurement { get; set; }
    }

    public class MeasurementBase
    {
        public ScpiExtender ScpiExtender { get; set; } = new ScpiExtender();
    }
}

namespace Agilent.SA.Application.ResourceCatalog.files.Common
{
    public enum CommonResources
    {
        REFERENCE_FREQ_EM_NOT_READY
    }
}

namespace Keysight.SA.AppCommon
{
    /// <summary>The SCPI commands of an application's parameters: "KEY value" and "KEY?" by parameter key.</summary>
    public class ScpiExtender
    {
        private readonly Dictionary<Keysight.SA.Data.IParameter, string> _commands = new Dictionary<Keysight.SA.Data.IParameter, string>();

        public void Add(Keysight.SA.Data.IParameter parameter, string command)
        {
            _commands[parameter] = command;
        }

        public string GetScpiCommand(Keysight.SA.Data.IParameter parameter)
        {
            string c;
            return _commands.TryGetValue(parameter, out c) ? c + " " + parameter.FormattedValue : null;
        }

        public string GetScpiQuery(Keysight.SA.Data.IParameter parameter)
        {
            string c;
            return _commands.TryGetValue(parameter, out c) ? c + "?" : null;
        }
    }
}
