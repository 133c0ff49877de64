/*
 * Hands out one shared SysPanelsProvider, created lazily on the first read of Instance; the
 * private constructor leaves Instance as the only way to obtain one.
 */
using System.ComponentModel.Composition;
using Agilent.SA.AppCommon;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI
{
    public class SysPanelsProvider : PanelProvider
    {
        private static SysPanelsProvider _instance = null;

        private SysPanelsProvider() { }

        public static SysPanelsProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SysPanelsProvider();
                }
                return _instance;
            }
        }        
    }
}
