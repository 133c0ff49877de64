// Stand-in for the instrument UI's common controls (Agilent.SA.UI.Common.IACUI.Controls): docking a window
// beside its owner, and proportional resizing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.SA.UI.Common.IACUI.Controls
{
    public interface IAutomaticSize
    {
        float Width { get; set; }
        float Height { get; set; }
        void Initialize(Control control);
        void ResizeControl(Control control);
    }

    /// <summary>Docks a form to the right edge of its owner (Dock) or lets it float (UnDock).</summary>
    public class SplitterDockingManager : IDisposable
    {
        private Form _owner;
        private Form _docked;

        public SplitterDockingManager(Form owner, Form docked)
        {
            _owner = owner;
            _docked = docked;
            _owner.Move += OnOwnerMoved;
            _owner.SizeChanged += OnOwnerMoved;
        }

        public bool IsDocked { get; private set; }

        public void Dock()
        {
            IsDocked = true;
            Place();
        }

        public void UnDock()
        {
            IsDocked = false;
        }

        private void OnOwnerMoved(object sender, EventArgs e)
        {
            Place();
        }

        private void Place()
        {
            if (IsDocked && _owner != null && _docked != null && !_docked.IsDisposed)
            {
                _docked.Location = new Point(_owner.Right, _owner.Top);
                _docked.Height = _owner.Height;
            }
        }

        public void Dispose()
        {
            if (_owner != null)
            {
                _owner.Move -= OnOwnerMoved;
                _owner.SizeChanged -= OnOwnerMoved;
            }
            _owner = null;
            _docked = null;
        }
    }
}
