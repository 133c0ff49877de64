using System;

namespace Agilent.SA.IACUI
{
    partial class AlignNowPanelInfo
    {
        #region Click Handlers

        /// <summary>
        /// Each key runs the alignment its label names through the alignment service; the pressed
        /// key shows that it runs.
        /// </summary>
        private void OnAlignAll(object sender, EventArgs e)
        {
            // The alignment is passed as a delegate, so nothing runs here; StartAlignment decides
            // when to call it.
            StartAlignment(_alignmentService.AlignAll, _alignAll.SoftKey);
        }

        private void OnAlignNRF(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignAllButRF, _alignAllButRF.SoftKey);
        }

        private void OnAlignRF(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignRF, _alignRF.SoftKey);
        }

        private void OnAlignIF(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignIF, _alignIF.SoftKey);
        }

        private void OnAlignReceiver(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignReceiver, _alignReceiver.SoftKey);
        }

        private void OnAlignSource(object sender, EventArgs e)
        {
            // This key's field is _alignSourceNow, not _alignSource.
            StartAlignment(_alignmentService.AlignSource, _alignSourceNow.SoftKey);
        }

        private void OnAlignExternalMixer(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignExternalMixer, _alignExternalMixer.SoftKey);
        }

        #endregion
    }
}
