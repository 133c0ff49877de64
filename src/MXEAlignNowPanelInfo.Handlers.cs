using System;

namespace Agilent.SA.IACUI
{
    internal partial class MXEAlignNowPanelInfo
    {
        #region Click Handlers

        /// <summary>
        /// Aligns everything; as an Align Now All is what the RF preselector alignment waits for,
        /// the RF Presel key is enabled when it is done.
        /// </summary>
        private void OnAlignAll(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignAll, _alignAll.SoftKey, EnableAlignRfPresel);
        }

        private void OnAlignNRF(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignAllButRF, _alignAllButRF.SoftKey);
        }

        private void OnAlignRF(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignRF, _alignRF.SoftKey);
        }

        private void OnAlignNRFPresel(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignAllButRFPresel, _alignAllButRFPresel.SoftKey);
        }

        private void OnAlignRFPresel(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignRFPresel, _alignRFPresel.SoftKey);
        }

        #endregion
    }
}
