using System;

namespace Agilent.SA.IACUI
{
    internal partial class RfPreselAlignNowPanelInfo
    {
        #region Click Handlers

        /// <summary>20 Hz to 30 MHz: the conducted band.</summary>
        private void OnAlignConducted(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignRFPreselConducted, _alignConducted.SoftKey);
        }

        /// <summary>30 MHz to 3.6 GHz: the radiated band.</summary>
        private void OnAlignRadiated(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignRFPreselRadiated, _alignRadiated.SoftKey);
        }

        /// <summary>20 Hz to 3.6 GHz: both bands.</summary>
        private void OnAlignFullBand(object sender, EventArgs e)
        {
            StartAlignment(_alignmentService.AlignRFPreselFullBand, _alignFullBand.SoftKey);
        }

        #endregion
    }
}
