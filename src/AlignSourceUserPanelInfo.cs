/*
 * Builds the "User" panel, which offers two one-of-N choices for the user source alignment.
 * Frequency Range also branches to AlignSourceFreqRanPanelInfo, while Frequency Sequence is an
 * immediate key. Both keys carry AlignSourceUserType values and are bound to "Align Source User".
 * The Align Now Type panel reads that same parameter to label its User key, so a choice made here
 * changes that label when that panel becomes active again.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Data;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.AppCommon;
using Agilent.SA.WinForms.MultiThread;
using Agilent.SA.CommonPlots;
using Agilent.SA.BaseInst.ResourceCatalog;
using Agilent.SA.Utils;
using T = Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;

namespace Agilent.SA.IACUI
{
	class AlignSourceUserPanelInfo : SoftPanelInfo
	{
		IAlignmentService _alignmentService;
		IOneOfNSelectionBranchSoftKeyInfo _freqRangeButton;
		IOneOfNSelectionSoftKeyInfo _freqSeqButton;

		/// <summary>
		/// Constructor of AlignSourceUserPanelInfo, create the softkeys in the softkeypanel.
		/// </summary>
		public AlignSourceUserPanelInfo(IDataDictionary data) : base(data)
		{
			// The service is fetched before Initialize runs; Initialize itself does not use it.
			_alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();
			Initialize();
		}

		private void Initialize()
		{
			Title = "User";
			Name = this.GetType().Name;
			HelpContext = (int)HelpFiles.SourceAlignmentFreqUserPanelInfoHelp;
			_freqRangeButton = SoftKeyInfoFactory.CreateInstance(_freqRangeButton);
			_freqRangeButton.ButtonStyle = BranchStyle.Branch_with_Dynamic_Data;
			_freqRangeButton.Enabled = true;
			_freqRangeButton.HelpContext = (int)HelpFiles.SourceAlignmentFreqUserFreqRanPanelInfoHelp;
			_freqRangeButton.KeyState = SoftKeyStates.New;
			_freqRangeButton.Name = "_freqRangeButton";
			_freqRangeButton.UserEnabled = false;
			_freqRangeButton.Visible = true;
			_freqRangeButton.LabelText1 = "Frequency";
			_freqRangeButton.LabelText2 = "Range";
			// This value is what ties the key to FrequencyRange in the bound "Align Source User"
			// parameter.
			_freqRangeButton.ButtonData = AlignSourceUserType.FrequencyRange;
			// The branch target is given by type, so the Frequency Range panel is built when the
			// branch is activated.
			_freqRangeButton.BranchContext = new SoftPanelActivationInfo(typeof(AlignSourceFreqRanPanelInfo));
			Add(_freqRangeButton);

			_freqSeqButton = SoftKeyInfoFactory.CreateInstance(_freqSeqButton);
			_freqSeqButton.ButtonStyle = ImmediateActionStyle.Null;
			_freqSeqButton.HelpContext = (int)HelpFiles.SourceAlignmentFreqUserFreqSeqPanelInfoHelp;
			_freqSeqButton.Enabled = true;
			_freqSeqButton.KeyState = SoftKeyStates.New;
			_freqSeqButton.Name = "_freqSeqButton";
			_freqSeqButton.UserEnabled = false;
			_freqSeqButton.Visible = true;
			_freqSeqButton.LabelText1 = "Frequency";
			_freqSeqButton.LabelText2 = "Sequence";
			// FrequencySequence is the second value the bound parameter can take;
			// UpdateSourceAlignUser in the Align Now Type panel renders it as "[Freq Seq]".
			_freqSeqButton.ButtonData = AlignSourceUserType.FrequencySequence;
			Add(_freqSeqButton);

			// The two keys form one group, so selecting one deselects the other.
			OneOfNInfoList oneOfNInfoList = new OneOfNInfoList(new IOneOfNSelectionInfo[] { _freqRangeButton, _freqSeqButton });
			ISystemDataService ds = InstrumentServiceProvider.GetService<ISystemDataService>();
		    // The cast yields null if the entry is not an IEnumParameter, and the list is then
		    // bound to null.
		    IEnumParameter align = ds["Align Source User"] as IEnumParameter;
            oneOfNInfoList.BindParameter = align;
			this.OneOfNInfoListCollection.Add(oneOfNInfoList);
		}
	}
}
