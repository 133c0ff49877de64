/*
 * Builds the "Align Now Type" panel with three one-of-N keys: DC, User and Full. Their ButtonData
 * values are AlignSourceNowType members, and the list is bound to the "Align Source Type" system
 * parameter. The User key branches to AlignSourceUserPanelInfo. Its indirect text shows the
 * current "Align Source User" choice, which UpdateSourceAlignUser turns into a bracketed label.
 * OnSourceActiveContext refreshes that label directly each time the panel becomes active.
 * OnSourceUserValueChanged refreshes it by queuing the update onto the UI thread.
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

namespace Agilent.SA.IACUI
{
	class AlignSourceNowTypePanelInfo : Agilent.SA.Application.SoftPanelInfo
	{
		private IAlignmentService _alignmentService;
		private IOneOfNSelectionSoftKeyInfo _dcButton;
		private IOneOfNSelectionBranchSoftKeyInfo _userButton;
		private IOneOfNSelectionSoftKeyInfo _fullButton;
		private IEnumParameter _autoAlignSourceUser;

		public AlignSourceNowTypePanelInfo(IDataDictionary data)
			: base(data)
		{
			_alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();
			Initialize();
		}

		private void Initialize()
		{
			Title = "Align Now Type";
			Name = this.GetType().Name;
			HelpContext = (int)HelpFiles.SourceAlignmentNowPanelInfoHelp;
            // One service lookup serves both the "Align Source User" and the "Align Source Type"
            // reads below.
            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
			_dcButton = SoftKeyInfoFactory.CreateInstance(_dcButton);
			_dcButton.ButtonStyle = ImmediateActionStyle.Normal;
			_dcButton.HelpContext = (int)HelpFiles.SourceAlignmentNowDcButtonInfoHelp;
			_dcButton.Enabled = true;
			_dcButton.KeyState = SoftKeyStates.New;
			_dcButton.Name = "_dcButton";
			_dcButton.UserEnabled = false;
			_dcButton.Visible = true;
			_dcButton.LabelText1 = "DC";
			_dcButton.ButtonData = AlignSourceNowType.DC;
			Add(_dcButton);

			_userButton = SoftKeyInfoFactory.CreateInstance(_userButton);
			_userButton.ButtonStyle = BranchStyle.Branch_with_Data;
			_userButton.Enabled = true;
			_userButton.HelpContext = (int)HelpFiles.SourceAlignmentNowUserButtonInfoHelp;
			_userButton.KeyState = SoftKeyStates.New;
			_userButton.Name = "_userButton";
			_userButton.UserEnabled = false;
			_userButton.Visible = true;
			_userButton.LabelText1 = "User";
			// This starting text stays until OnSourceActiveContext replaces it with the label for
			// the parameter's current value.
			_userButton.IndirectText = "[Freq Range]";
			_userButton.ButtonData = AlignSourceNowType.User;
			_userButton.BranchContext = new SoftPanelActivationInfo(typeof(AlignSourceUserPanelInfo));
            Add(_userButton);

            // Kept in a field because both handlers read it again later, so the label follows
            // changes made while the panel was not shown.
            _autoAlignSourceUser = systemDataService["Align Source User"] as IEnumParameter;
            // Assigned only after _userButton exists, because the handler writes to that key's
            // text.
            ActiveContext = OnSourceActiveContext;

			_fullButton = SoftKeyInfoFactory.CreateInstance(_fullButton);
			_fullButton.ButtonStyle = ImmediateActionStyle.Normal;
			_fullButton.Enabled = true;
			_fullButton.HelpContext = (int)HelpFiles.SourceAlignmentNowFullButtonInfoHelp;
			_fullButton.KeyState = SoftKeyStates.New;
			_fullButton.Name = "_fullButton";
			_fullButton.UserEnabled = false;
			_fullButton.Visible = true;
			_fullButton.LabelText1 = "Full";
			_fullButton.ButtonData = AlignSourceNowType.Full;
			Add(_fullButton);

			// All three keys share one group, so only one of them shows as selected at a time.
			OneOfNInfoList oneOfNInfoList = new OneOfNInfoList(new IOneOfNSelectionInfo[] { _dcButton, _userButton, _fullButton });
			// The keys carry AlignSourceNowType values: the "Align Source Type" that the Align Now
			// panel reads back.
			IEnumParameter align = systemDataService["Align Source Type"] as IEnumParameter;
			oneOfNInfoList.BindParameter = align;
			this.OneOfNInfoListCollection.Add(oneOfNInfoList);
		}

		private void OnSourceUserValueChanged(object sender, EventArgs e)
		{
			// The value is read and captured here, so the UI-thread update uses the value current
			// at notification time.
			AlignSourceUserType amode = (AlignSourceUserType)_autoAlignSourceUser.Value;
			// The key text is changed on ParentControl's thread; the delegate is queued there
			// instead of running on the notifying thread.
			ControlsHelper.SafeBeginInvoke(ParentControl, (delegate
			{
				UpdateSourceAlignUser(amode);
			}));
		}

		private void UpdateSourceAlignUser(AlignSourceUserType amode)
		{
			// Any value other than the two cases leaves this empty and clears the text; for
			// example, FrequencySequence gives "[Freq Seq]".
			string userTypeText = "";
			switch (amode)
			{
				case AlignSourceUserType.FrequencyRange: userTypeText = "[Freq Range]"; break;
				case AlignSourceUserType.FrequencySequence: userTypeText = "[Freq Seq]"; break;
			}

			// The text goes on the live BranchButton behind the key info; if the soft key is not a
			// BranchButton, nothing is changed.
			BranchButton branchButton = _userButton.SoftKey as BranchButton;
			if (branchButton != null)
			{
				branchButton.IndirectText = userTypeText;
			}
		}

		/// <summary>
		/// Runs when the panel becomes active, and updates directly without queuing through
		/// SafeBeginInvoke.
		/// </summary>
		void OnSourceActiveContext(object sender, EventArgs e)
		{
			UpdateSourceAlignUser((AlignSourceUserType)_autoAlignSourceUser.Value);
		}

	}
}
