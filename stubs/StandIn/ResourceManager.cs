// Stand-in for the instrument's resource managers (ISAResourceManagerFactory): the message texts of the
// "BaseInstrument" catalog; a key the catalog lacks reads back as the key.
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public class ResourceManagerFactory : ISAResourceManagerFactory
    {
        private static readonly Dictionary<string, string> BaseInstrument = new Dictionary<string, string>
        {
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
        };

        public ISAResourceManager GetResourceManager(string name)
        {
            return new ResourceManager(name == "BaseInstrument" ? BaseInstrument : new Dictionary<string, string>());
        }

        private class ResourceManager : ISAResourceManager
        {
            private readonly Dictionary<string, string> _messages;

            public ResourceManager(Dictionary<string, string> messages)
            {
                _messages = messages;
            }

            public string GetMessage(string key)
            {
                string text;
                return _messages.TryGetValue(key, out text) ? text : key;
            }
        }
    }
}
