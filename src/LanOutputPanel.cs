using System;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// The panel where all the LAN events are displayed. This panel replaces SoftPanels once and only once.
	/// In the SoftPanels case, the user sees 7 SoftKeys.  When the user clicks "More", it is replaced by a similar
	/// panel that displays a subset of the events.  This class handles those cases as well.
	/// </summary>
	public class LanOutputPanel : LanPanel
	{
		private LanPanel _nextPanel;

		/// <summary>
		/// This is the constructor for the first triggers panel.
		/// </summary>
		public LanOutputPanel(IDataDictionary state, SoftPanelContainer container, string eventListKey, string keyedEnableKey)
			: base(state, 0, container, null, eventListKey, keyedEnableKey)
		{
			HelpContext = 3608;
		}

		/// <summary>
		/// This is the constructor for subsequent triggers panels.
		/// </summary>
		public LanOutputPanel(IDataDictionary state, int startIndex, SoftPanelContainer container, LanPanel first, string eventListKey, string keyedEnableKey)
			: base(state, startIndex, container, first, eventListKey, keyedEnableKey)
		{
			HelpContext = 3608;
		}

		/// <summary>
		/// Switches the container to the context of the Setup button.
		/// </summary>
		protected override void InitSetupButton(object sender, EventArgs args)
		{
			BranchButton button = sender as BranchButton;
			if (button != null)
			{
			    SoftPanelContainer parent = ParentControl as SoftPanelContainer;
			    if (parent != null)
			    {
			        parent.SetContext(button.BranchContext);
			    }
			}
		}

		/// <summary>
		/// Handles the More click event.
		/// </summary>
		protected override void m_more_Click(object sender, EventArgs e)
		{
            SoftPanelContainer parent = ParentControl as SoftPanelContainer;
		    if (parent != null)
		    {
		        // With no SoftPanelContainer parent, the click does nothing.
		        parent.SetContext(_nextPanel);
		    }
		}

		/// <summary>
		/// This is how the derived classes do specialization.
		/// </summary>
		protected override void BuildDisableAllButton()
		{
			base.BuildDisableAllButton();
			_disableAll.HelpContext = 3609;
		}

		/// <summary>
		/// This creates the entry point into the next LanPanel.  All the indexes will be
		/// advanced by _numButtons.  If we are advancing past the end of the names, then
		/// the more button will point back to the original entry point.  Otherwise, this
		/// creates a new panel.
		/// </summary>
		protected override void BuildMoreButtonEntryPoint(MoreButton button)
		{
			// The next page starts at _start + _numButtons, but this test uses a fixed 6, so
			// paging depends on _numButtons matching it. With 14 events, the pages start at 0 and
			// 6, and the page at 12 is built only if 6 + 6 < 14.
			if (_start + 6 < _lanEvents.Value.Length)
			{
				button.MoreContext = new LanOutputPanel(_state,
							_start + _numButtons,
							_panelContainer,
							_firstLanTriggerPanel,
                            _eventListKey,
                            _keyedEnableKey);
				// The same panel is kept in _nextPanel because m_more_Click switches to
				// _nextPanel, not to button.MoreContext.
				_nextPanel = (LanPanel)(button.MoreContext);
			}
			else
			{
				// On the last page, More wraps back to the first panel rather than building an
				// empty page, so the pages form a loop.
				button.MoreContext = _firstLanTriggerPanel;
				_nextPanel = _firstLanTriggerPanel;
			}
		}

		/// <summary>
		/// Updates the More button contents.  If we are currently at the last real panel, and if the
		/// More button is not pointing to the original LanPanel, reestablish the pointer to the first
		/// LanPanel.  Otherwise, if the current panel is not the last real panel and if the More button is
		/// pointing to the first LanPanel, reestablish the pointer to point to a new panel.
		/// </summary>
		protected override void UpdateMoreButtonEntryPoint(MoreButton button)
		{
			if (_start + 6 < _lanEvents.Value.Length)
			{
				// A new page is built only when More still wraps to the first panel, so an
				// existing next page is reused rather than rebuilt on every update.
				if (button.MoreContext == _firstLanTriggerPanel)
				{
					button.MoreContext = new LanOutputPanel(_state,
							_start + _numButtons,
							_panelContainer,
							_firstLanTriggerPanel,
                            _eventListKey,
                            _keyedEnableKey);
					_nextPanel = (LanPanel)(button.MoreContext);
				}
			}
			else
			{
				if (button.MoreContext != _firstLanTriggerPanel)
				{
					// The dropped next page is rebuilt from the current event list before More is
					// pointed back at the first panel.
					LanPanel lp = button.MoreContext as LanPanel;
					if (lp != null)
					{
						lp.BuildButtonList(_lanEvents);
					}
					// Both the button and _nextPanel must change together, or More would open a
					// page the button no longer points to.
					button.MoreContext = _firstLanTriggerPanel;
					_nextPanel = _firstLanTriggerPanel;
				}
			}
		}

		/// <summary>
		/// This builds a single button, including the next level soft panel.
		/// </summary>
		protected override void BuildOneButtonEntryPoint(BranchButton aButton, string element)
		{
			aButton.ButtonStyle = BranchStyle.RightArrow;
			aButton.HelpContext = 3610; 
			LanOutputSetup lsp = new LanOutputSetup(_state, element);
			aButton.BranchContext = lsp;
			// When the source parameter is missing, the button is left with no source text rather
			// than showing an error.
			KeyedStringParameter keyedParm = _state[LxiNames.outputLanSourceKey] as KeyedStringParameter;
			if (keyedParm != null)
			{
				IStringParameter parm = keyedParm.GetKeyedParameter(element) as IStringParameter;
				// The updater keeps SupplementalText2 in step with the source after it changes;
				// the next line fills it in once, at build time.
				new StringUpdater(aButton, parm, UpdateSupplemental2, true);
				aButton.SupplementalText2 = UpdateSupplemental2(parm);
			}
		}

		/// <summary>
		/// Used by StringUpdater to alter the supplemental text.
		/// </summary>
		protected override string UpdateSupplemental(IParameter p)
		{
			// This returns only the opening half of the bracketed text, such as "[Enabled,".
			// UpdateSupplemental2 supplies the closing half, such as "Sweeping]", so both halves
			// must keep their brackets.
			string s = string.Empty;
			IBooleanParameter parm = p as IBooleanParameter;
			if (parm != null)
			{
				if (parm.Value)
				{
					s = "[Enabled,";
				}
				else
				{
					s = "[Disabled,";
				}
			}
			else
			{
				s = "[Error,";
			}
			return s;
		}

		protected virtual string UpdateSupplemental2(IParameter p)
		{
			string s = string.Empty;
			IStringParameter parm = p as IStringParameter;
			if (parm != null)
			{
				switch (parm.Value)
				{
					case "Measuring":
					case "Sweeping":
					case "Recalling":
						s = parm.Value + "]";
						break;
					case "OperationComplete":
						s = "Op Complete]";
						break;
					case "WaitingForTrigger":
						s = "Waiting for Trig]";
						break;
					default:
						// Long source names are cut to 13 characters plus "...]", so the text
						// stays at most 17 characters. A 20-character name keeps its first 13
						// characters.
						if (parm.Value.Length > 16)
						{
							s = parm.Value.Substring(0, 13) + "...]";
						}
						else
						{
							s = parm.Value + "]";
						}
						break;
				}
				
			}
			else
			{
				s = "Error]";
			}
			return s;
		}

		protected override void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "LanOutputPanel";
			this.Size = new System.Drawing.Size(156, 688);
			this.Title = "LXI LAN Output";
			this.ResumeLayout(false);
		}
	}
}
