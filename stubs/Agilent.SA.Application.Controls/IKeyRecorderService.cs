// Stand-in for the instrument framework's key recorder contract (Agilent.SA.Application.Controls).
using System.Windows.Forms;

namespace Agilent.SA.Application.Controls
{
    public interface IKeyRecorderService
    {
        void StartRecorder();
        void StopRecorder();
        void RecordSoftkey(Keys key, string label);
        void RecordHardkey(Keys key);
        void RecordArrowKey(Keys key);
        bool Enabled { get; }
        string Name { get; }
        string KeyHistoryFile { get; }
    }
}
