// Stand-in for the instrument framework's modal dialog base (Agilent.SA.Application.Controls): a form tied to a
// soft panel; front-panel soft keys pressed while it is open reach ProcessSoftKeys.
using System.Windows.Forms;
using Agilent.SA.AppCommon;

namespace Agilent.SA.Application.Controls
{
    public class DialogBase : Form
    {
        protected SoftPanelInfo _associatedPanelInfo;

        public DialogBase()
        {
            KeyPreview = true;
        }

        public SoftPanelInfo AssociatedPanelInfo
        {
            get { return _associatedPanelInfo; }
            set { _associatedPanelInfo = value; }
        }

        /// <summary>A front-panel soft key pressed while the dialog has the focus.</summary>
        public void PressSoftKey(SoftKeyPosition position)
        {
            ProcessSoftKeys(position);
        }

        protected virtual void ProcessSoftKeys(SoftKeyPosition position)
        {
        }

        /// <summary>F1..F7 are the soft keys 1..7.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData >= Keys.F1 && keyData <= Keys.F7)
            {
                ProcessSoftKeys((SoftKeyPosition)(keyData - Keys.F1));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
