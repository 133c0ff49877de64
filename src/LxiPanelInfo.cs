/*
 * Defines the top-level LXI menu with a single branch key that opens the LXI event log panel. The
 * key is created hidden, and nothing in this class makes it visible. Clicking it switches the
 * surrounding container to the event log panel and raises the show-log event.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Xsa.Presentation;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// The LXI soft panel.
    /// </summary>
    internal sealed class LxiPanelInfo : SoftPanelInfo
    {
        private IBranchSoftKeyInfo _showEventLog;
        
        #region - Constructor -
        public LxiPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
        }
        
		#endregion
		
        private void Initialize()
        {
            Title = "LXI";
            Name = typeof(LxiPanelInfo).Name;
            HelpContext = 3499;

            _showEventLog = SoftKeyInfoFactory.CreateInstance(_showEventLog);
            _showEventLog.Name = "_showEventLog";
            _showEventLog.ButtonStyle = BranchStyle.Menu;
            _showEventLog.LabelText1 = "LXI Event Log";
            _showEventLog.HelpContext = 3601;
            _showEventLog.Click += 	OnEventLogClick;
            _showEventLog.Visible = false;
            
            Add(_showEventLog);
        }
        
        private void OnEventLogClick(object sender, EventArgs e)
        {
            SoftPanelContainer spc = this.ParentControl as SoftPanelContainer;
            
            if (spc != null)
            {
                spc.SetContext(new SoftPanelActivationInfo(typeof(LxiEventLogPanelInfo)));
            }
            
            // This event is raised even when the parent is not a SoftPanelContainer and so no menu
            // switch happened.
            ShowEvents.RaiseLxiEventLog();
        }
    }
}
