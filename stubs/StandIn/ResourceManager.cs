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
