// Stand-in for the instrument's message catalogs (ISAResourceManagerFactory, ISAResourceManager): the texts
// of the "BaseInstrument" catalog, in plain English. A key the catalog lacks reads as itself.
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public class ResourceManagerFactory : ISAResourceManagerFactory
    {
        private static readonly Dictionary<string, Dictionary<string, string>> Catalogs = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "BaseInstrument", new Dictionary<string, string>
                {
                    { "SystemApp.Alignments_Source_Msg1", "This alignment uses the internal source." },
                    { "SystemApp.Alignments_Source_Msg2", "Disconnect any device from the RF Output." },
                    { "SystemApp.Alignments_DoNotPowerCycle_Msg1", "Do not power cycle the instrument" },
                    { "SystemApp.Alignments_DoNotPowerCycle_Msg2", "while the alignment runs." },
                    { "SystemApp.Alignments_AreYouSure_Msg", "Are you sure you want to do this?" },
                    { "SystemApp.Alignments_ProceedOrCancel_Msg", "Press Enter to proceed, or ESC to Cancel" },
                    { "SystemApp.Alignments_All_Title", "Align Now, All" },
                    { "SystemApp.Alignments_AllButRF_Title", "Align Now, All but RF" },
                    { "SystemApp.Alignments_RF_Title", "Align Now, RF" },
                    { "SystemApp.Alignments_Receiver_Title", "Align Now, Receiver" },
                    { "SystemApp.Alignments_Source_Title", "Align Now, Source" },
                    { "SystemApp.Alignments_IF_Title", "Align Now, IF" },
                    { "SystemApp.ConfigApp_Msg1", "Choose the applications to preload when the instrument starts." },
                    { "SystemApp.ConfigApp_Msg2", "A preloaded application opens faster but takes virtual memory all the time." },
                    { "SystemApp.ConfigApp_Msg3_Embedded", "Select/Deselect checks or unchecks the highlighted application." },
                    { "SystemApp.ConfigApp_Msg3_StandAlone", "Check the applications to preload." },
                    { "SystemApp.ConfigApp_Msg4", "Move Up and Move Down set the order of the Mode menu." },
                    { "SystemApp.ConfigApp_Msg5_Embedded", "Save Changes and Exit keeps the choice; it takes effect at the next start." },
                    { "SystemApp.ConfigApp_Msg5_StandAlone", "Save keeps the choice; it takes effect at the next start." },
                    { "SystemApp.ConfigAppSavedRestart_Msg", "The application configuration is saved.{0}Restart the instrument software now?" },
                    { "SystemApp.ConfigAppSavedRestart_Title", "Restart" },
                    { "SystemApp.InsufficientResources_Msg1", "There is not enough memory to load this application.{0}You can:" },
                    { "SystemApp.InsufficientResources_Option1", "Shut down and restart the instrument software to free memory." },
                    { "SystemApp.InsufficientResources_Option2", "Clear the preloaded applications and restart." },
                    { "SystemApp.InsufficientResources_Option3", "Configure which applications are preloaded." },
                    { "SystemApp.InsufficientResources_Option4", "Cancel, and keep the current application." },
                    { "SystemApp.InsufficientResources_Msg2", "A restart loses any unsaved settings and data." },
                    { "SystemApp.InsufficientResources_MsgAlt1", "There is not enough memory to load this application.{0}Restart to free memory?" },
                    { "SystemApp.InsufficientResources_OptionAlt1", "Shut down and restart the instrument software." },
                    { "SystemApp.InsufficientResources_OptionAlt2", "Cancel, and keep the current application." },
                    { "SystemApp.InsufficientResources_Title", "Insufficient Resources" },
                    { "IACUI.ThreeDColor", "3D Color" },
                    { "IACUI.FlatColor", "Flat Color" },
                    { "IACUI.ThreeDMono", "3D Monochrome" },
                    { "IACUI.FlatMono", "Flat Monochrome" },
                }
            },
        };

        public ISAResourceManager GetResourceManager(string name)
        {
            Dictionary<string, string> texts;
            return new Catalog(Catalogs.TryGetValue(name, out texts) ? texts : new Dictionary<string, string>());
        }

        private class Catalog : ISAResourceManager
        {
            private readonly Dictionary<string, string> _texts;

            public Catalog(Dictionary<string, string> texts)
            {
                _texts = texts;
            }

            public string GetMessage(string key)
            {
                string text;
                return _texts.TryGetValue(key, out text) ? text : key;
            }
        }
    }
}
