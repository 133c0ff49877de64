/*
 * Builds the "Frequency Range" soft-key panel that AlignSourceUserPanelInfo's Frequency Range key
 * branches to. It holds two active-function keys, one for the start and one for the stop frequency
 * of the source alignment. Each key is tied to a parameter that is looked up by name in the data
 * dictionary passed to the constructor.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Data;
using Keysight.SA.Data;
using Agilent.SA.AppCommon;

using Agilent.SA.WinForms;
using Agilent.SA.WinForms.MultiThread;

using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;
using Agilent.SA.CommonPlots;
using Agilent.SA.NumericEdit;

namespace Agilent.SA.IACUI
{
	class AlignSourceFreqRanPanelInfo : Agilent.SA.Application.SoftPanelInfo
	{
		private IActiveFunctionSoftKeyInfo _startFrequency;
		private IActiveFunctionSoftKeyInfo _stopFrequency;

        private IFrequencyParameter _alignSourceStartFreq;
        private IFrequencyParameter _alignSourceStopFreq;

        private IAlignmentService m_alignmentService;

		public AlignSourceFreqRanPanelInfo(IDataDictionary data)
			: base(data)
		{
			// Initialize uses only the dictionary set up by the base constructor, so it can run
			// before the fields below are assigned.
			Initialize();
            _alignSourceStartFreq = new FrequencyParameter();
            _alignSourceStopFreq = new FrequencyParameter();
            m_alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();
		}
		private void Initialize()
		{
            Title = "Frequency Range";
			Name = this.GetType().Name;
			HelpContext = (int)HelpFiles.SourceAlignmentFreqUserFreqRanPanelInfoHelp;
			// The field is passed only so that overload resolution picks the kind of key from its
			// declared type; its value is still null here.
			_startFrequency = SoftKeyInfoFactory.CreateInstance(_startFrequency);
			_stopFrequency = SoftKeyInfoFactory.CreateInstance(_stopFrequency);

			_startFrequency.ButtonStyle = ActiveFunctionStyle.Normal;
			_startFrequency.HelpContext = (int)HelpFiles.SourceAlignmentFreqUserFreqRanStartFreqInfoHelp;
            _startFrequency.Name = "_alignSourceFreqStartButton";
            _startFrequency.LabelText1 = "Start Frequency";
            // The key edits whichever parameter is registered under this name in the dictionary,
            // so the name has to match the registration exactly.
            _startFrequency.SelectedDataParameter = _dataDictionary.SafeGet<IParameter>("Align Source Start Frequency");

            _stopFrequency.ButtonStyle = ActiveFunctionStyle.Normal;
			_stopFrequency.HelpContext = (int)HelpFiles.SourceAlignmentFreqUserFreqRanStopFreqInfoHelp;
            _stopFrequency.Name = "_alignSourceFreqStopButton";
            _stopFrequency.LabelText1 = "Stop Frequency";
            _stopFrequency.SelectedDataParameter = _dataDictionary.SafeGet<IParameter>("Align Source Stop Frequency");

			// The keys are added in this order, start before stop.
			Add(_startFrequency);
		    Add(_stopFrequency);
		}
	}
}
