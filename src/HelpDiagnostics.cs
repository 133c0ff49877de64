/*
 * Exposes the instrument's soft-key panel, hard-key help contexts and help window to callers in
 * other processes or app domains, so they can read key labels, states, help IDs and SCPI strings
 * and can press keys. Key queries re-read the live UI on each call: GetMainForm and
 * GetApplicationContainer lazily cache service references from InstrumentServiceProvider,
 * GetCurrentPanel finds the active panel, and GetKey turns a position into a SoftKey. By-name
 * calls first build the seven key descriptors with CurrentSoftKeyNames, search them by substring
 * and feed the matching list index back into the position-based path. A missing service, panel or
 * key ends in an empty string, -1, Unknown, null or no action.
 */
namespace Agilent.SA.IACUI
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Security.Permissions;
	using System.Text;
	using System.Web;
	using System.Windows.Forms;
	using Agilent.SA.Application;
	using Agilent.SA.Application.Controls;
	using Agilent.SA.AppCommon;
	using Keysight.SA.Data;
	using Agilent.SA.InstInterfaces;
    using System.Collections.Generic;
    using Agilent.SA.Web;
    using System.Collections.Specialized;

    #pragma warning disable 1591
    /// <summary>
    /// Inherits MarshalByRefObject, so a caller in another app domain or process holds a proxy and
    /// every call runs here against the live UI.
    /// </summary>
    public class HelpDiagnostics : MarshalByRefObject, IHelpDiagnostics
    {
        /// <summary>
        /// Set by GetMainForm on the first lookup whose container form is an IACMainForm; until
        /// then every call that needs it repeats the lookup.
        /// </summary>
        IACMainForm _mainForm;
        // For transformation to IApplicationContainer which is the replacement for IACMainForm
        IApplicationContainer _iac;
        /// <summary>
        /// Fetched only in the same pass of GetMainForm that first sets _mainForm, so once
        /// _mainForm is cached this reference is never looked up again, even if it came back null.
        /// </summary>
        Agilent.SA.Web.IFrontPanel _fpService = null;

        /// <summary>
        /// Does no work; all service references are fetched lazily by the first method that needs
        /// them.
        /// </summary>
        public HelpDiagnostics()
        {
        }

        /// <summary>
        /// We're going to be doing lots of interprocess communication.
        /// Override the lifetime service so that we help .NET memory management stay happy about reclaiming our objects...
        /// 1. Acquire a reference to the IHelpDiagnostics service inside AFP
        /// 2. Call some methods like IsSoftKey Selected
        /// 3. Release our reference to the IHelpDiagnostics service
        /// .NET will see that the object on the remote side is not referenced, but it calls us lots of times, so we look popular.
        /// By default, this infinite lease time causes a memory leak (because .NET thinks this object is heavily used due
        /// to the regular calls from the release candidate app).
        /// So, if in doubt, keep this override in play...
        /// </summary>
        /// <returns></returns>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = false)]
        public override object InitializeLifetimeService()
        {
            // A null lease tells .NET Remoting this object never expires, so a remote proxy stays
            // usable for as long as the hosting domain lives.
            return null;
        }

        /// <summary>
        /// Lazily caches the main form and the front-panel service. The null test makes it cheap to
        /// call at the top of each public method; a failed cast leaves _mainForm null, so the next
        /// call tries again.
        /// </summary>
        private void GetMainForm()
        {
            // Get the application container reference from the service provider.
            if (_mainForm == null)
            {
                IContainerForm container =
                    InstrumentServiceProvider.GetService<IContainerForm>();
                // 'as' yields null for a container of any other type, which every caller treats as
                // no UI being available.
                _mainForm = container as IACMainForm;
                _fpService = InstrumentServiceProvider.GetService<Agilent.SA.Web.IFrontPanel>();
            }
        }

        /// <summary>
        /// Returns the panel currently shown by the active panel container, or null when there is
        /// no main form, the active container isn't a SoftPanelContainer, or it has no current
        /// context.
        /// </summary>
        private SoftPanel GetCurrentPanel()
        {
            GetMainForm();
            SoftPanel panel = null;
            if (_mainForm != null)
            {
                SoftPanelContainer spc = _mainForm.ActivePanelContainer as SoftPanelContainer;
                if (spc != null)
                {
                    // CurrentContext is the panel whose slots GetKey reads through the indexer.
                    panel = spc.CurrentContext;
                }
            }
            return panel;
        }

        /// <summary>
        /// Return the SoftKey (if found) or null (if not found).
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        private SoftKey GetKey(int position)
        {
            SoftKey softKey = null;
            // The panel is fetched before the range check, so even a position that is rejected
            // below still runs GetMainForm.
            SoftPanel panel = GetCurrentPanel();

            // Only positions from KeyPosition1 to KeyPosition7 inclusive reach the panel indexer;
            // anything else returns null, which the callers report as an empty string, -1, Unknown
            // or null.
            if ((position < (int)SoftKeyPosition.KeyPosition1) || (position > (int)SoftKeyPosition.KeyPosition7))
            {
                return null;
            }

            if (panel != null)
            {
                // 'as' turns a slot holding something other than a SoftKey into null, the same
                // result as an empty slot.
                softKey = panel[(SoftKeyPosition)position] as SoftKey;
            }

            return softKey;
        }

		/// <summary>
        /// The name is misleading.  This does not return the "name" of the panel (e.g. "Main").
        /// Instead, this method returns the panel Title.
        ///  E.g.   /apps/saa/Source/AppFramework2007/Data_CS/Panels/Base/System
        /// See also FrameworkPresentation SoftPanel 
        /// </summary>
		public string CurrentPanelName
		{
			get
			{
				// Stays empty when no panel is current.
				string name = string.Empty;

				SoftPanel panel = GetCurrentPanel();
				if (panel != null)
				{
					name = panel.Title;
				}

				return name;
			}
		}

        /// <summary>
        /// Sets the key's Enabled flag; an out-of-range position or an empty slot is ignored.
        /// </summary>
        public void Enable(int position, bool enablestate)
        {
            SoftKey softKey = GetKey(position);
  
            if (softKey != null)
            {
                softKey.Enabled = enablestate;
            }
         }
        /// <summary>
        /// Builds a comma-separated descriptor of the key at position: Visible, Enabled and
        /// Selected as lowercase true/false, then label fields chosen by the key's class, then
        /// HelpId. For a visible, enabled, unselected ActiveFunctionButton labelled Span over Auto
        /// with help context 42, the result is
        /// 'Visible=true,Enabled=true,Selected=false,LabelText1=Span,LabelText2=Auto,HelpId=42'. An
        /// empty or out-of-range slot gives an empty string. The by-name methods search these
        /// strings, so changing the format changes which names match.
        /// </summary>
        public string SoftKeyName(int position)
        {
  			SoftKey softKey = GetKey(position);
			string retValue = string.Empty;
            StringBuilder memberValue = new StringBuilder();
            if (softKey != null)
            {   
                memberValue.Append("Visible="); 
                // bool.ToString gives 'True' or 'False'; lowering it makes the descriptor read
                // 'true' or 'false'.
                memberValue.Append(softKey.Visible.ToString().ToLowerInvariant());
                memberValue.Append(",Enabled="); 
                memberValue.Append(softKey.Enabled.ToString().ToLowerInvariant());
                memberValue.Append(",Selected=");
                // Selection is read through IsSoftkeySelected, which fetches the key again from
                // the current panel and reports false for a hidden key.
                memberValue.Append(IsSoftkeySelected(position).ToString().ToLowerInvariant());
				// The comma is written before the type test, so a key whose class matches no
				// branch below gets an empty field, as in 'Selected=false,,HelpId=7'.
				memberValue.Append(",");

				// Only the first matching 'is' test runs. Where one of these button classes
				// derives from another, the derived test has to stay above its base, or the key
				// would be described with the base branch's fields; SoftKeyType tests the classes
				// in the same order.
				if (softKey is ActiveOneOfNSelectionButton)
				{
					ActiveOneOfNSelectionButton button = softKey as ActiveOneOfNSelectionButton;
					// StringBuilder.Append of a null label adds nothing, so a missing label shows
					// as 'LabelText2=' with no value after it.
					memberValue.Append("LabelText1=").Append(button.LabelText1).Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",SupplementalText=").Append(button.SupplementalText);
					retValue = (softKey as ActiveOneOfNSelectionButton).LabelText1;
				}
				else if (softKey is ActiveFunctionButton)
				{
					ActiveFunctionButton button = softKey as ActiveFunctionButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1).Append(",LabelText2=").Append(button.LabelText2);
				}
				else if (softKey is AlertGreenButton)
				{
					AlertGreenButton button = softKey as AlertGreenButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1);
					memberValue.Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",LabelText3=").Append(button.LabelText3);
				}
                else if (softKey is GreenButton)
				{
					GreenButton button = softKey as GreenButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1);
					memberValue.Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",LabelText3=").Append(button.LabelText3);
				}
                else if (softKey is AlertImmediateActionButton)
                {
                    AlertImmediateActionButton button = softKey as AlertImmediateActionButton;
                    memberValue.Append("LabelText1=").Append(button.LabelText1);
                    memberValue.Append(",LabelText2=").Append(button.LabelText2);
                    memberValue.Append(",LabelText3=").Append(button.LabelText3);
                    memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
                    memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
                }
				else if (softKey is AutoButton)
				{
					AutoButton button = softKey as AutoButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1);
					memberValue.Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",LabelText3=").Append(button.LabelText3);
					memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
					memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
				}
                else if (softKey is ImmediateActionButtonWithImage)
                {
                    ImmediateActionButtonWithImage button = softKey as ImmediateActionButtonWithImage;
                    memberValue.Append("LabelText1=").Append(button.LabelText1);
                    memberValue.Append(",LabelText2=").Append(button.LabelText2);
                    memberValue.Append(",LabelText3=").Append(button.LabelText3);
                    memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
                    memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
                }
				else if (softKey is MoreButton)
				{
					MoreButton button = softKey as MoreButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1);
					memberValue.Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",LabelText3=").Append(button.LabelText3);
					memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
					memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
				}
				else if (softKey is OneOfNSelectionButton)
				{
					OneOfNSelectionButton button = softKey as OneOfNSelectionButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1);
					memberValue.Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",LabelText3=").Append(button.LabelText3);
					memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
					memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
				}
				else if (softKey is ImmediateActionButton)
				{
					ImmediateActionButton button = softKey as ImmediateActionButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1);
					memberValue.Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",LabelText3=").Append(button.LabelText3);
					memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
					memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
				}
				else if (softKey is AlertOneOfNSelectionButton)
				{
					AlertOneOfNSelectionButton button = softKey as AlertOneOfNSelectionButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1);
					memberValue.Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",LabelText3=").Append(button.LabelText3);
					memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
					memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
				}
				else if (softKey is AutoOneOfNButton)
				{
					AutoOneOfNButton button = softKey as AutoOneOfNButton;
                    // This branch writes the field name 'LabelText', not 'LabelText1', so a search
                    // for a numbered label field finds nothing on these keys.
                    memberValue.Append("LabelText=").Append(button.LabelText);
				}
 				else if (softKey is BinaryRotaryButton)
				{
					BinaryRotaryButton button = softKey as BinaryRotaryButton;
					memberValue.Append("LabelText1=").Append(button.LabelText1);
					memberValue.Append(",LabelText2=").Append(button.LabelText2);
					memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
				}
                else if (softKey is OneOfNFanoutButton)
                {
                    OneOfNFanoutButton button = softKey as OneOfNFanoutButton;
                    memberValue.Append("LabelText1=").Append(button.LabelText1);
                    memberValue.Append(",LabelText2=").Append(button.LabelText2);
                    // Fan-out keys report Readback1 and Readback2 in place of a third label line.
                    memberValue.Append(",Readback1=").Append(button.Readback1);
                    memberValue.Append(",Readback2=").Append(button.Readback2);
                }
                else if (softKey is OneOfNBranchButton)
                {
                    OneOfNBranchButton button = softKey as OneOfNBranchButton;
                    memberValue.Append("LabelText1=").Append(button.LabelText1);
                    memberValue.Append(",LabelText2=").Append(button.LabelText2);
                    memberValue.Append(",Readback1=").Append(button.Readback1);
                    memberValue.Append(",Readback2=").Append(button.Readback2);
                    memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
                }
                else if (softKey is OneOfNSelectionBranchButton)
                {
                    OneOfNSelectionBranchButton button = softKey as OneOfNSelectionBranchButton;
                    memberValue.Append("LabelText1=").Append(button.LabelText1);
                    memberValue.Append(",LabelText2=").Append(button.LabelText2);
                    memberValue.Append(",LabelText3=").Append(button.LabelText3);
                    memberValue.Append(",IndirectText=").Append(button.IndirectText);
                    memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
                    memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
                }
                else if (softKey is BranchButton)
                {
                    BranchButton button = softKey as BranchButton;
                    memberValue.Append("LabelText1=").Append(button.LabelText1);
                    memberValue.Append(",LabelText2=").Append(button.LabelText2);
                    memberValue.Append(",LabelText3=").Append(button.LabelText3);
                    memberValue.Append(",IndirectText=").Append(button.IndirectText);
                    memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
                    memberValue.Append(",SupplementalText2=").Append(button.SupplementalText2);
                }
                else if (softKey is BranchButtonIndirect)
                {
                    BranchButtonIndirect button = softKey as BranchButtonIndirect;
                    memberValue.Append("LabelText1=").Append(button.LabelText1);
                    memberValue.Append(",LabelText2=").Append(button.LabelText2);
                    memberValue.Append(",LabelText3=").Append(button.LabelText3);
                    memberValue.Append(",IndirectText=").Append(button.IndirectText);
                    memberValue.Append(",IndirectText2=").Append(button.IndirectText2);
                }
                else if (softKey is RotaryButton)
                {
                    RotaryButton button = softKey as RotaryButton;
                    memberValue.Append("LabelText1=").Append(button.LabelText1);
                    memberValue.Append(",LabelText2=").Append(button.LabelText2);
                    memberValue.Append(",SupplementalText1=").Append(button.SupplementalText);
                }
                // HelpId is appended for every key that was found, whatever its class, and is the
                // same number KeyHelpIdByPosition returns.
                memberValue.Append(",HelpId=").Append(softKey.HelpContext.ToString());
			}
            // With no key nothing was appended, so the builder's text is empty.
            return retValue = memberValue.ToString();
        }

        /// <summary>
        /// Return true if the particular soft key is selected (as defined by the rules in the IA Style Guide).
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool IsSoftkeySelected(int position)
        {
            // A missing or hidden key is never selected. A visible key counts as selected if any
            // one of three signals is set: its KeyState is Selected, it has focus, or its
            // SelectedKeyState flag is true.
            SoftKey softKey = GetKey(position);
            if (softKey == null || !softKey.Visible)
            {
                return false;
            }

            return (SoftKeyStates.Selected == softKey.KeyState ||
                softKey.Focused ||
                softKey.SelectedKeyState);
        }

        /// <summary>
        /// Return an IDictionary containing the state of the current softkeys.
        /// Key of this dictionary is the position of the softkeys (ranging from 0 to 6).
        /// For each updated key, the dictionary will contain an entry of type KeyValuePair
        /// The first value in the KeyValuePair will contain the first line text of the current key and the second
        /// value will contain a bool indicating if the current key is selected or not
        /// </summary>
        /// <returns>dictionary containing the statuses of all softkeys</returns>
        public IDictionary<int, System.Collections.Generic.KeyValuePair<string, bool>> CurrentSoftKeySelectedStatus()
        {
            // The string in each pair is the whole SoftKeyName descriptor, empty for an empty
            // slot, and the bool is the IsSoftkeySelected result; the dictionary keys are the
            // enum's numeric values.
            Dictionary<int, System.Collections.Generic.KeyValuePair<string, bool>> softKeyStatusDictionary = new Dictionary<int, System.Collections.Generic.KeyValuePair<string, bool>>();

            // The int loop variable unboxes each SoftKeyPosition value to its number; values
            // outside KeyPosition1 to KeyPosition7 are skipped by the test below.
            foreach(int index in Enum.GetValues(typeof(SoftKeyPosition)))
            {
                if ((index >= (int)SoftKeyPosition.KeyPosition1) && (index <= (int)SoftKeyPosition.KeyPosition7))
                {
                    // Dictionary.Add throws on a repeated key, so this relies on each in-range
                    // enum value appearing only once in Enum.GetValues.
                    softKeyStatusDictionary.Add(index, new System.Collections.Generic.KeyValuePair<string, bool>(SoftKeyName(index), IsSoftkeySelected(index)));               
                }
            }
            return softKeyStatusDictionary;
        }

        /// <summary>
        /// Returns exactly seven entries in key order, index 0 holding KeyPosition1's descriptor.
        /// Empty slots still take their place as empty strings, so indexes stay aligned with
        /// positions; every by-name method searches this list.
        /// </summary>
        public StringCollection CurrentSoftKeyNames()
        {
            StringCollection retVal = new StringCollection();

            retVal.Add(SoftKeyName((int)SoftKeyPosition.KeyPosition1));
            retVal.Add(SoftKeyName((int)SoftKeyPosition.KeyPosition2));
            retVal.Add(SoftKeyName((int)SoftKeyPosition.KeyPosition3));
            retVal.Add(SoftKeyName((int)SoftKeyPosition.KeyPosition4));
            retVal.Add(SoftKeyName((int)SoftKeyPosition.KeyPosition5));
            retVal.Add(SoftKeyName((int)SoftKeyPosition.KeyPosition6));
            retVal.Add(SoftKeyName((int)SoftKeyPosition.KeyPosition7));
            return retVal;
        }
		#region IHelpDiagnostics Members

		/// <summary>
		/// Maps the key's runtime class to the matching variant using the same first-match chain as
		/// SoftKeyName; Unknown when the slot is empty, out of range or holds an unlisted class.
		/// </summary>
		public Agilent.SA.Web.SoftKeyVariants SoftKeyType(int position)
		{
			SoftKey softKey = GetKey(position);
			Agilent.SA.Web.SoftKeyVariants keyType = Agilent.SA.Web.SoftKeyVariants.Unknown;
			if (softKey != null)
			{   
				if (softKey is ActiveOneOfNSelectionButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.ActiveOneOfNSelectionButton;
				}
				else if (softKey is ActiveFunctionButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.ActiveFunctionButton;
				}
				else if (softKey is AlertGreenButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.AlertGreenButton;
				}
                else if (softKey is GreenButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.GreenButton;
				}
				else if (softKey is AlertImmediateActionButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.AlertImmediateActionButton;
				}
				else if (softKey is AutoButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.AutoButton;
				}
				else if (softKey is ImmediateActionButtonWithImage)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.ImmediateActionButtonWithImage;
				}
				else if (softKey is MoreButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.MoreButton;
				}
				else if (softKey is OneOfNSelectionButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.OneOfNSelectionButton;
				}
				else if (softKey is ImmediateActionButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.ImmediateActionButton;
				}
				else if (softKey is AlertOneOfNSelectionButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.AlertOneOfNSelectionButton;
				}
				else if (softKey is AutoOneOfNButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.AutoOneOfNButton;
				}
				else if (softKey is BinaryRotaryButton)
				{
					keyType = Agilent.SA.Web.SoftKeyVariants.BinaryRotaryButton;
				}
                else if (softKey is OneOfNFanoutButton)
                {
                    keyType = Agilent.SA.Web.SoftKeyVariants.OneOfNFanoutButton;
                }
                else if (softKey is OneOfNBranchButton)
                {
                    keyType = Agilent.SA.Web.SoftKeyVariants.OneOfNBranchButton;
                }
                else if (softKey is OneOfNSelectionBranchButton)
                {
                    keyType = Agilent.SA.Web.SoftKeyVariants.OneOfNSelectionBranchButton;
                }
                else if (softKey is BranchButton)
                {
                    keyType = Agilent.SA.Web.SoftKeyVariants.BranchButton;
                }
                else if (softKey is BranchButtonIndirect)
                {
                    keyType = Agilent.SA.Web.SoftKeyVariants.BranchButtonIndirect;
                }
                else if (softKey is RotaryButton)
                {
                    keyType = Agilent.SA.Web.SoftKeyVariants.RotaryButton;
                }
			}
			return keyType;
		}

		/// <summary>
		/// Help context of the key at position, or -1 when no key is there.
		/// </summary>
		public int KeyHelpIdByPosition(int position)
		{
			SoftKey softKey = GetKey(position);
			int retVal = -1;
            if (softKey != null)
			{   
				retVal = softKey.HelpContext;
            }
			return retVal;
		}

		public int KeyHelpIdByName(string nameofKey)
		{
			// Each call rebuilds all seven descriptors, so the match reflects the panel as it is
			// at this moment.
			StringCollection keyNames = CurrentSoftKeyNames();
			// Same substring match on the full descriptor as the other by-name calls. A miss
			// gives -1, which GetKey rejects, so the method returns -1. The list index is
			// passed directly to GetKey as a position.
			int pos = -1;
			for (int i = 0; i < keyNames.Count; i++)
			{
				// The search text is matched anywhere in the descriptor, including the Visible,
				// Enabled and HelpId fields, and the first hit wins; an empty search text matches
				// index 0, and a null one makes string.Contains throw.
				if (keyNames[i].Contains(nameofKey))
				{
					pos = i;
					break;
				}
			}
			SoftKey softKey = GetKey(pos);
            if (softKey != null)
			{   
				return softKey.HelpContext;
			}
			return -1;
		}

		/// <summary>
		/// Help context for a front-panel hard key that has no soft panel. Auto takes its ID from
		/// the active measurement view; Escape, Single, Continuous, Quick Save and Preset take
		/// theirs from the current application view. An unlisted key, a missing main form, or a
		/// view that doesn't implement the needed help interface gives -1.
		/// </summary>
		public int HardKeyHelpId(Agilent.SA.Web.HardKeysWithoutSoftPanels keyEntry)
		{
            int hKeyhelpID = -1;
            GetMainForm();
            if (_mainForm != null)
            {
                // Both casts read CurrentAppView; the view may implement either interface, both or
                // neither, and each result is null-checked only in the cases that use it.
                IApplicationViewHelpContext appViewHelp = _mainForm.CurrentAppView as IApplicationViewHelpContext;
                IApplicationView appView = _mainForm.CurrentAppView as IApplicationView;
                // The null-conditional stops at a missing application view, leaving
                // measurementViewHelp null instead of throwing.
                IMeasurementViewHelpContext measurementViewHelp = appView?.ActiveMeasurementView as IMeasurementViewHelpContext;
                switch(keyEntry)
                {
                    case Agilent.SA.Web.HardKeysWithoutSoftPanels.AutoKey:
                        if (measurementViewHelp != null)
                        {
                            hKeyhelpID = measurementViewHelp.AutoCoupleHelpContext;
                        }
                        break;
                    case Agilent.SA.Web.HardKeysWithoutSoftPanels.EscapeKey:
                        if (appViewHelp != null)
                        {
                            hKeyhelpID = appViewHelp.RestartHelpContext;
                        }
                        break;
                    case Agilent.SA.Web.HardKeysWithoutSoftPanels.SingleKey:
                        if (appViewHelp != null)
                        {
                            hKeyhelpID = appViewHelp.SingleHelpContext;
                        }
                        break;

                    case Agilent.SA.Web.HardKeysWithoutSoftPanels.ContinuousKey:
                        if (appViewHelp != null)
                        {
                            hKeyhelpID = appViewHelp.ContinuousHelpContext;
                        }
                        break;
                    case Agilent.SA.Web.HardKeysWithoutSoftPanels.QuickSaveKey:
                        if (appViewHelp != null)
                        {
                            hKeyhelpID = appViewHelp.QuickSaveHelpContext;
                        }
                        break;
                    case Agilent.SA.Web.HardKeysWithoutSoftPanels.PresetKey:
                        if (appViewHelp != null)
                        {
                            hKeyhelpID = appViewHelp.ModePresetHelpContext;
                        }
                        break;
                    default:
                        break;
                } // End of switch key entry.
            }
			return hKeyhelpID;
		}

        // <summary>
        // Using the IApplicationContainer Interface to obtain a static pointer to the Application Container.
        // </summary>
        private void GetApplicationContainer()
        {
            // Get the application container reference from the service provider.
            if (_iac == null)
            {
                // Cached after the first non-null result; while the service is unavailable, every
                // SCPI lookup repeats this call.
                _iac =
                    InstrumentServiceProvider.GetService<IApplicationContainer>();
            }
        }
        /// <summary>
        /// Returns the SCPI commands for the key at position, or null rather than an empty
        /// collection when there is no key.
        /// </summary>
        public StringCollection KeyScpiCommand(int position)
        {
            SoftKey key = GetKey(position);
            return GetCommands(key);
		}

		/// <summary>
		/// Same first-substring-match search as KeyHelpIdByName; the list index found becomes the
		/// position handed to GetKey.
		/// </summary>
		public StringCollection KeyScpiCommand(string keyName)
        {
            StringCollection keyNames = CurrentSoftKeyNames();
            int pos = -1;
            for (int i = 0; i < keyNames.Count; i++)
            {
                if (keyNames[i].Contains(keyName))
                {
                    pos = i;
                    break;
                }
            }
            SoftKey key = GetKey(pos);
            return GetCommands(key);
        }

        /// <summary>
        /// A key's own ScpiCommands collection takes precedence and is returned as it is. Only when
        /// it is null is a new list built from the key's selected data, enum and boolean
        /// parameters, in that order, skipping any that yield null or empty text, so the built list
        /// holds zero to three commands.
        /// </summary>
        private StringCollection GetCommands(SoftKey key)
        {
            StringCollection commandStrings = null;
            if (key != null)
            {
                commandStrings = key.ScpiCommands;
                if (commandStrings == null)
                {
                    commandStrings = new StringCollection();
                    // A parameter getter may return null; GetScpiCommand turns that into an empty
                    // string, which the length check then skips.
                    string commandString = GetScpiCommand(key.SelectedDataParameter);
                    if ((commandString != null) && (commandString.Length > 0))
                    {
                        commandStrings.Add(commandString);
                    }
                    commandString = GetScpiCommand(key.SelectedEnumParameter);
                    if ((commandString != null) && (commandString.Length > 0))
                    {
                        commandStrings.Add(commandString);
                    }
                    commandString = GetScpiCommand(key.SelectedBooleanParameter);
                    if ((commandString != null) && (commandString.Length > 0))
                    {
                        commandStrings.Add(commandString);
                    }
                }
            }
            return commandStrings;
        }

		/// <summary>
		/// Looks the parameter up first in the current application's ScpiExtender and, only if that
		/// returns null, in the current measurement's. Returns empty for a null parameter, no
		/// container or no ApplicationBase; if the application's extender returns null and there is
		/// no MeasurementBase, null comes back, which GetCommands filters out with its null check.
		/// </summary>
		private string GetScpiCommand(IParameter p)
        {
            string retVal = string.Empty;
            if (p == null)
            {
                return retVal;
            }
            // This path resolves the application through IApplicationContainer, while the key
            // lookups go through the main form.
            GetApplicationContainer();
            if (_iac != null)
            {
                ApplicationBase app = _iac.CurrentApplication as ApplicationBase;
                if (app != null)
                {
                    Keysight.SA.AppCommon.ScpiExtender extender = app.ScpiExtender;
                    // A null result means this extender has no command for the parameter, which is
                    // the signal to try the measurement's extender.
                    retVal = extender.GetScpiCommand(p);
                    if (retVal == null)
                    {
                        MeasurementBase meas = app.CurrentMeasurement as MeasurementBase;
                        if (meas != null)
                        {
                            extender = meas.ScpiExtender;
                            retVal = extender.GetScpiCommand(p);
                            if (retVal == null)
                            {
                                retVal = string.Empty;
                            }
                        }
                    }
                }
            }
            return retVal;
        }

		/// <summary>
		/// Follows GetScpiCommand step for step but asks each extender for the parameter's query
		/// form; the same application-then-measurement fallback and the same empty or null results
		/// apply.
		/// </summary>
		private string GetScpiQuery(IParameter p)
        {
            string retVal = string.Empty;
            if (p == null)
            {
                return retVal;
            }
            GetApplicationContainer();
            if (_iac != null)
            {
                ApplicationBase app = _iac.CurrentApplication as ApplicationBase;
                if (app != null)
                {
                    Keysight.SA.AppCommon.ScpiExtender extender = app.ScpiExtender;
                    retVal = extender.GetScpiQuery(p);
                    if (retVal == null)
                    {
                        MeasurementBase meas = app.CurrentMeasurement as MeasurementBase;
                        if (meas != null)
                        {
                            extender = meas.ScpiExtender;
                            retVal = extender.GetScpiQuery(p);
                            if (retVal == null)
                            {
                                retVal = string.Empty;
                            }
                        }
                    }
                }
            }
            return retVal;
        }

		/// <summary>
		/// Queries for the key at position, or null when there is no key.
		/// </summary>
		public StringCollection KeyScpiQuery(int position)
        {
            SoftKey key = GetKey(position);
            return GetQueries(key);
        }

		public StringCollection KeyScpiQuery(string keyName)
        {
            StringCollection keyNames = CurrentSoftKeyNames();
            int pos = -1;
            for (int i = 0; i < keyNames.Count; i++)
            {
                if (keyNames[i].Contains(keyName))
                {
                    pos = i;
                    break;
                }
            }
            SoftKey key = GetKey(pos);
            return GetQueries(key);
        }

        /// <summary>
        /// Same rule as GetCommands: the key's own ScpiQueries win, else a list is built from the
        /// data, enum and boolean parameters' queries, skipping empty ones.
        /// </summary>
        private StringCollection GetQueries(SoftKey key)
        {
            StringCollection queriesStrings = null;
            if (key != null)
            {
                queriesStrings = key.ScpiQueries;
                if (queriesStrings == null)
                {
                    queriesStrings = new StringCollection();
                    string queryString = GetScpiQuery(key.SelectedDataParameter);
                    if ((queryString != null) && (queryString.Length > 0))
                    {
                        queriesStrings.Add(queryString);
                    }
                    queryString = GetScpiQuery(key.SelectedEnumParameter);
                    if ((queryString != null) && (queryString.Length > 0))
                    {
                        queriesStrings.Add(queryString);
                    }
                    queryString = GetScpiQuery(key.SelectedBooleanParameter);
                    if ((queryString != null) && (queryString.Length > 0))
                    {
                        queriesStrings.Add(queryString);
                    }
                }
            }
            return queriesStrings;
        }
		
		/// <summary>
		/// Clicks the key at position on the current panel. The range check is repeated here
		/// because this path calls PerformClick directly instead of going through GetKey, so the
		/// slot isn't checked for a key first.
		/// </summary>
		public void Activate(int position)
		{
			if ((position < (int)SoftKeyPosition.KeyPosition1) ||
				(position > (int)SoftKeyPosition.KeyPosition7))
			{
				return;
			}
			SoftPanel panel = GetCurrentPanel();
			if (panel != null)
			{
				panel.PerformClick((SoftKeyPosition)position);
			}
		}

		/// <summary>
		/// Resolves the name with the same first-substring-match search and hands the list index to
		/// Activate(int); a miss leaves -1, which then meets that method's range check.
		/// </summary>
		public void Activate(string name)
		{
			StringCollection keyNames = CurrentSoftKeyNames();
			int pos = -1;
            for (int i = 0; i < keyNames.Count; i++)
            {
                if (keyNames[i].Contains(name))
                {
                    pos = i;
                    break;
                }
            }
            Activate(pos);
		}

		/// <summary>
		/// Help context of the current panel, or -1 when none is current.
		/// </summary>
		public int PanelHelpId()
		{
			int returnValue = -1;
			SoftPanel panel = GetCurrentPanel();
			if (panel != null)
			{
				returnValue = panel.HelpContext;
			}
			return returnValue;
		}

		
		/// <summary>
		/// Opens help through the main form; does nothing when the main form can't be found.
		/// </summary>
		public void InitiateHelp()
		{
			GetMainForm();
			if (_mainForm != null)
			{
				_mainForm.ShowHelp();
			}
		}
		/// <summary>
		/// Closes help through the main form; does nothing when the main form can't be found.
		/// </summary>
		public void CloseHelp()
		{
			GetMainForm();
			if (_mainForm != null)
			{
				_mainForm.CloseHelp();
			}
		}
		
		/// <summary>
		/// Forwards to the main form's Local; does nothing when the main form is unavailable.
		/// </summary>
		public void Local()
		{
			GetMainForm();
			if (_mainForm != null)
			{
				_mainForm.Local();
			}
		}

		/// <summary>
		/// Sends a hard-key press to the front-panel service. GetMainForm is called first because
		/// it is the only place _fpService gets filled; if the service was null when the main form
		/// was first cached, every later press is ignored.
		/// </summary>
		public void ActivateHardkey(Agilent.SA.Web.KeyType entry)
		{
            GetMainForm();            
            if(_fpService != null)
			{
				_fpService.KeyEntry(entry);
			}
		}

		#endregion
    }
}
