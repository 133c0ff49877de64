// Stand-in for the host program's life cycle (IHostLifeCycle): an exit is recorded, the process keeps running.
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public class HostLifeCycle : IHostLifeCycle
    {
        public bool XSARestart { get; set; }

        public bool IsConfirmationMessageNeeded { get; set; } = true;

        /// <summary>How many exits asked to start the instrument software again.</summary>
        public int Restarts { get; private set; }

        public void Exit()
        {
            if (XSARestart)
            {
                Restarts++;
            }
        }
    }
}
