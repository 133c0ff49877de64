namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Help topics of the source alignment and timebase DAC panels and keys.
    /// </summary>
    public enum HelpFiles
    {
        SourceAlignmentNowPanelInfoHelp = 3660,
        SourceAlignmentNowDcButtonInfoHelp,
        SourceAlignmentNowUserButtonInfoHelp,
        SourceAlignmentNowFullButtonInfoHelp,
        SourceAlignmentFreqUserPanelInfoHelp,
        SourceAlignmentFreqUserFreqRanPanelInfoHelp,
        SourceAlignmentFreqUserFreqRanStartFreqInfoHelp,
        SourceAlignmentFreqUserFreqRanStopFreqInfoHelp,
        SourceAlignmentFreqUserFreqSeqPanelInfoHelp,
        SourceAlignmentTimebaseDAC,
        SourceAlignmentTimebaseDACCalbrated,
        SourceAlignmentTimebaseDACUser
    }

    /// <summary>
    /// Help topics of the Alignments panel and its keys.
    /// </summary>
    public enum SoftpanelHelpId
    {
        SPnet_Alignments = 2000,
        SPnet_AutoAlign,
        SPnet_AlignNow = 2011,
        SPnet_ShowAlignmentStatistics = 2017,
        SPnet_RestoreAlignDefaults,
        SPnet_BackupOrRestoreAlignData,
        SPnet_Advanced_Alignment = 2015,
        SPnet_TimebaseDAC = 3680,
        SPnet_RF_Preselector_Align = 3690
    }

    /// <summary>
    /// Help topics of the RF preselector alignment and service panels and keys.
    /// </summary>
    public enum HelpContextIDs
    {
        rfPreselectorAlignPanelInfo = 3691,
        rfPreselRfPreselAlignNowInfo,
        rfPreselAlertOnOffInfo,
        rfPreselScheduleSetupInfo,
        rfPreselSchedulerOnOffInfo,
        rfPreselRecurrencePanelInfo,
        rfPreselWeeksInfo,
        rfPreselBandLockInfo,
        rfPreselCharacterizeInfo,
        rfPreselCalibratorInfo
    }
}
