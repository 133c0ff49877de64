/*
 * Builds the Align Now menu with five keys that start different alignment runs, and gates the
 * RF-preselector key on the instrument status line. Construction creates the keys and then looks
 * up the alignment and message services. Each time the panel's events are connected, the status
 * line is scanned for the message saying a full alignment is required. While that message is
 * present the RF-preselector key is disabled, and pressing it posts an advisory message instead.
 * StartAlignment hands an alignment action and the key that started it to a
 * SoftPanelAlignmentExecutor, together with an optional follow-on action.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Xsa.Presentation;
using System.Collections;
using System.Text;
using Agilent.SA.MessageCatalog;

namespace Agilent.SA.IACUI
{
    internal partial class MXEAlignNowPanelInfo : SoftPanelInfo
    {
        private IAlignmentService _alignmentService;
        private IImmediateActionSoftKeyInfo _alignAll;
        private IImmediateActionSoftKeyInfo _alignAllButRF;
        private IImmediateActionSoftKeyInfo _alignRF;
        private IImmediateActionSoftKeyInfo _alignAllButRFPresel;
        private IImmediateActionSoftKeyInfo _alignRFPresel;

        /// <summary>
        /// Used both by isAlignNowAllRequired and by the disabled-click handler of the
        /// RF-preselector key.
        /// </summary>
        private IMessageService _messageService;

        private StringBuilder _msgBoxCharacterizePreselText = new StringBuilder();
        private const string _msgboxCharacterizePreselTitle = "Characterize Preselector";

        public MXEAlignNowPanelInfo(IDataDictionary data) : base(data)
        {
            Initialize();
            // The services are fetched after Initialize. The disabled-click lambda reads
            // _messageService only when it is clicked, so it sees the value assigned here.
            _alignmentService = (IAlignmentService)InstrumentServiceProvider.GetService(typeof(IAlignmentService));

            _messageService = (IMessageService)InstrumentServiceProvider.GetService(typeof(IMessageService));
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            // This is recomputed on every connect, so the key follows the status line as it stands
            // at that moment rather than only at construction.
            _alignRFPresel.Enabled = !isAlignNowAllRequired();
        }

        protected bool isAlignNowAllRequired()
        {
            bool alignNowAllRequired = false;
            Object[] lineItems;
            // The items come back as an object array; each one is cast to MessageOrStatusItem, and
            // its Message is compared with exact, case-sensitive text.
            _messageService.GetStatusLineItems(out lineItems);
            int nItems = _messageService.GetStatusLineItemCount();
            for (int i = 0; i < nItems; ++i)
            {
                if(((Agilent.SA.InstInterfaces.MessageOrStatusItem)lineItems[i]).Message.Equals("Align Now All required - DETECTED"))
                {
                    // The loop does not stop at the first match. The result is true if any item
                    // matches, and false when the status line has no items.
                    alignNowAllRequired = true;
                }
            }
            return alignNowAllRequired;
        }

        private void Initialize()
        {
            Title = SoftpanelResources.AlignNowTitle;
            Name = typeof(AlignNowPanelInfo).Name;
            HelpContext = (int)SoftpanelHelpId.SPnet_AlignNow;

            _alignAll = SoftKeyInfoFactory.CreateInstance(_alignAll);
            _alignAll.HelpContext = 2012;
            _alignAll.Name = "_alignAll";
            _alignAll.ButtonStyle = ImmediateActionStyle.MultilineYellow;
            _alignAll.KeyState = SoftKeyStates.Normal;
            _alignAll.SetMultilineLabels(SoftpanelResources.All);
            _alignAll.SetMultilineSupplemental(SoftpanelResources.AllSupp);
            _alignAll.Click += OnAlignAll;
            Add(_alignAll);

            _alignAllButRF = SoftKeyInfoFactory.CreateInstance(_alignAllButRF);
            _alignAllButRF.HelpContext = 2013;
            _alignAllButRF.Name = "_alignAllButRF";
            _alignAllButRF.ButtonStyle = ImmediateActionStyle.MultilineYellow;
            _alignAllButRF.KeyState = SoftKeyStates.Normal;
            _alignAllButRF.SetMultilineLabels(SoftpanelResources.AllButRF);
            _alignAllButRF.SetMultilineSupplemental(SoftpanelResources.AllButRFSupp);
            _alignAllButRF.Click += OnAlignNRF;
            Add(_alignAllButRF);

            _alignRF = SoftKeyInfoFactory.CreateInstance(_alignRF);
            _alignRF.HelpContext = 2014;
            _alignRF.Name = "_alignRF";
            _alignRF.ButtonStyle = ImmediateActionStyle.Normal;
            _alignRF.KeyState = SoftKeyStates.Normal;
            _alignRF.SetMultilineLabels(SoftpanelResources.RFOnly);
            _alignRF.Click += OnAlignRF;
            Add(_alignRF);

            _alignAllButRFPresel = SoftKeyInfoFactory.CreateInstance(_alignAllButRFPresel);
            _alignAllButRFPresel.HelpContext = 50020;
            _alignAllButRFPresel.Name = "_alignAllButRFPresel";
            _alignAllButRFPresel.ButtonStyle = ImmediateActionStyle.AlignNowAllOptRedOption1;
            _alignAllButRFPresel.KeyState = SoftKeyStates.Normal;
            _alignAllButRFPresel.SetMultilineLabels(SoftpanelResources.AllButRFPresel);
            _alignAllButRFPresel.Click += OnAlignNRFPresel;
            Add(_alignAllButRFPresel);

            _alignRFPresel = SoftKeyInfoFactory.CreateInstance(_alignRFPresel);
            _alignRFPresel.HelpContext = 50021;
            _alignRFPresel.Name = "_alignRFPresel";
            _alignRFPresel.ButtonStyle = ImmediateActionStyle.AlignNowOptRedOption1;
            _alignRFPresel.KeyState = SoftKeyStates.Normal;
            _alignRFPresel.SetMultilineLabels(SoftpanelResources.RFPresel);
            _alignRFPresel.SetMultilineSupplemental(SoftpanelResources.RFPreselSupp);
            _alignRFPresel.Click += OnAlignRFPresel;
            // While the key is disabled, a press runs this handler instead of Click; it posts the
            // advisory only if the message service was found.
            _alignRFPresel.DisabledClick = (o, be) => { if (_messageService != null) _messageService.PostAdvisoryMsg("Align Now All required first."); };
            Add(_alignRFPresel);

            ISystemDataService sysData = 
                (ISystemDataService)InstrumentServiceProvider.GetService(typeof(ISystemDataService));
            Hashtable platformDatabase =
                sysData.DataDictionary.SafeGet<Hashtable>("PlatformDatabase");
        }
        private void EnableAlignRfPresel()
        {
            // The null check covers a call made before Initialize has created the key.
            if (_alignRFPresel != null)
                _alignRFPresel.Enabled = true;
        }
        private void StartAlignment(AlignmentAction alignmentMethod,
                SoftKeyBase button, Action followonAction = null)
        {
            // Each call creates a new executor that carries the service, the key that started the
            // run and the optional follow-on action, which may be null.
            SoftPanelAlignmentExecutor alignmentExec =
                new SoftPanelAlignmentExecutor(_alignmentService, button, followonAction);

            // We are using a wrapper (SoftPanelAlignmentExecutor) class instead of a method callback to 
            // handle the passing of parameters
            alignmentExec.Start(alignmentMethod, null);
        }
    }
}
