/*
 * Builds a one-of-N panel with one key per culture in the system application's SupportedCultures.
 * The key list is bound to the "Locale" string parameter when that parameter exists. Each key
 * shows the native name up to its first parenthesis, carries "(culture name)" as supplemental
 * text, and stores the culture name in ButtonData. A click only returns to the previous panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI.Scpi;

namespace Agilent.SA.IACUI
{
    class LanguagePanelInfo : SoftPanelInfo
    {
        #region Members
        private IOneOfNSelectionSoftKeyInfo[] _languageButtons;
        private IStringParameter _localeParam;

        private OneOfNInfoList _keyList;
        #endregion

        #region Constructors

        public LanguagePanelInfo(IDataDictionary data)
            : base(data)
        {
            _localeParam = data.SafeGet<IStringParameter>("Locale");
            AddKeys();
            // Registers OnLocaleChanged for the parameter's AfterValueChanged event through the
            // base class.
            base.AddEventInfo(_localeParam, OnLocaleChanged, "AfterValueChanged", true);
        }
        #endregion

        #region Overrides
        private void OnLocaleChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Methods
        private void AddKeys()
        {
            Title = "Language";
            // Get all the available languages
            var sys = InstrumentServiceProvider.GetService<ISystemApplication>();
            // With no system application, a debug assertion fires and the panel gets no keys and
            // no one-of-N list.
            if (sys == null)
            {
                AssertUtil.DebugAssert(GetType().Name, false, "Could not get ISystemApplication");
                return;
            }
            var supportedLanguages = new List<IOneOfNSelectionSoftKeyInfo>();
            foreach (var lang in sys.SupportedCultures)
            {
                // For example, the NativeName "Deutsch (Deutschland)" splits into "Deutsch " and
                // "Deutschland", and Trim makes the label "Deutsch".
                var cultureName = lang.NativeName.Split(new char[] { '(', ')' }, System.StringSplitOptions.RemoveEmptyEntries);
                var supportedLanguage = "(" + lang.Name + ")";
                var keyInfo = AddOneOfnSelectionKey(ImmediateActionStyle.ServiceLanguageLabel, cultureName[0].Trim());
                keyInfo.SupplementalText = supportedLanguage;
                keyInfo.ButtonData = lang.Name;  // store the culture name (as opposed to its display name), so we can lookup the assembly that provides the resources for this culture 
                // The click itself writes nothing to the locale; it only navigates back.
                keyInfo.Click = (sender, e) => SetLocale();
                supportedLanguages.Add(keyInfo);
            }

            _languageButtons = supportedLanguages.ToArray();
            _keyList = new OneOfNInfoList(_languageButtons);
            // Without the Locale parameter, the list is still registered but no selection is tied
            // to a value.
            if (_localeParam != null)
                _keyList.BindParameter = _localeParam;
            OneOfNInfoListCollection.Add(_keyList);
        }

        private void SetLocale()
        {
            this.Previous();
        }
        #endregion
    }
}
