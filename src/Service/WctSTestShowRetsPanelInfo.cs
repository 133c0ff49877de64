/*
 * Builds the "Test Results" soft panel, which has three one-of-N branch keys for the source, RFIO
 * and FEC self-test results. The constructor reads three availability flags from the platform
 * database before calling Initialize, because Initialize uses those flags to set each key's
 * visibility. Each key's click handler writes its matching choice into the "Select System SelfTest
 * Results" enum parameter. Each key also carries a BranchContext that names its own results panel
 * type.
 */
namespace Agilent.SA.IACUI.Service
{
  using Agilent.SA.Application;
  using Agilent.SA.Application.ResourceCatalog;
  using Agilent.SA.InstInterfaces;
  using System;
  using System.Collections;

  /// <summary>
  /// Panel info container for the self test results panel
  /// </summary>
  internal class WctSTestShowRetsPanelInfo : SoftPanelInfo
  {
    /// <summary>
    /// These fields stay null until Initialize creates the keys. Each one is then configured and
    /// added to the panel.
    /// </summary>
    private IBranchSoftKeyInfo _showSourceSelfTestRets;
    private IBranchSoftKeyInfo _showRFIOSelfTestRets;
    private IBranchSoftKeyInfo _showFECSelfTestRets;

    /// <summary>
    /// These flags default to false, and the constructor overwrites them before Initialize reads
    /// them.
    /// </summary>
    bool m_RFIOSelfTestAvailable = false;
    bool m_SourceSelfTestAvailable = false;
    bool m_FECSelfTestAvailable = false;

    public WctSTestShowRetsPanelInfo(IDataDictionary data)
        : base(data)
    {
      //define all the content parts
      ISystemDataService serv = InstrumentServiceProvider.GetService<ISystemDataService>();
      Hashtable PlatformDatabase = serv.DataDictionary.SafeGet<Hashtable>("PlatformDatabase");
      // The (bool) casts throw if an entry is missing or is not boxed as a bool. The source key's
      // flag comes from the SelfTestAllAvailable entry, not from a source-named one.
      m_RFIOSelfTestAvailable = (bool)PlatformDatabase["RFIOSelfTestAvailable"];
      m_SourceSelfTestAvailable = (bool)PlatformDatabase["SelfTestAllAvailable"];
      m_FECSelfTestAvailable = (bool)PlatformDatabase["FecTestAvailable"];

      // This call must follow the flag reads, or all three keys would get Visible = false.
      Initialize();
    }

    private void Initialize()
    {
      this.Title = "Test Results";
      this.Name = typeof(WctSTestShowRetsPanelInfo).Name;

      // The factory is passed the field while it is still null, and the returned key replaces it.
      _showSourceSelfTestRets = SoftKeyInfoFactory.CreateInstance(_showSourceSelfTestRets);
      _showSourceSelfTestRets.ButtonStyle = AppCommon.BranchStyle.OneOfN;
      _showSourceSelfTestRets.SetMultilineLabels(SoftpanelResources.SourceSelfTest);
      _showSourceSelfTestRets.Enabled = true;
      _showSourceSelfTestRets.KeyState = AppCommon.SoftKeyStates.None;
      _showSourceSelfTestRets.Name = "_showSourceSelfTestRets";
      _showSourceSelfTestRets.UserEnabled = false;
      _showSourceSelfTestRets.ButtonData = false;
      _showSourceSelfTestRets.Click = OnShowSourceSelfTestRets;
      _showSourceSelfTestRets.BranchContext = new SoftPanelActivationInfo(typeof(SourceSelfTestPanelInfo));
      // Only visibility follows the platform flag. Enabled stays true even when the key is hidden.
      _showSourceSelfTestRets.Visible = m_SourceSelfTestAvailable;
      _showSourceSelfTestRets.HelpContext = 50015;
      // Keys are added in the order source, RFIO, FEC.
      Add(_showSourceSelfTestRets);

      _showRFIOSelfTestRets = SoftKeyInfoFactory.CreateInstance(_showRFIOSelfTestRets);
      _showRFIOSelfTestRets.ButtonStyle = AppCommon.BranchStyle.OneOfN;
      _showRFIOSelfTestRets.SetMultilineLabels(SoftpanelResources.RFIOSelfTest);
      _showRFIOSelfTestRets.Enabled = true;
      _showRFIOSelfTestRets.KeyState = AppCommon.SoftKeyStates.None;
      _showRFIOSelfTestRets.Name = "_showRFIOSelfTestRets";
      _showRFIOSelfTestRets.UserEnabled = false;
      _showRFIOSelfTestRets.ButtonData = false;
      _showRFIOSelfTestRets.Click = OnShowRFIOSelfTestRets;
      _showRFIOSelfTestRets.BranchContext = new SoftPanelActivationInfo(typeof(RFIOSelfTestPanelInfo));
      _showRFIOSelfTestRets.Visible = m_RFIOSelfTestAvailable;
      _showRFIOSelfTestRets.HelpContext = 50016;
      Add(_showRFIOSelfTestRets);

      _showFECSelfTestRets = SoftKeyInfoFactory.CreateInstance(_showFECSelfTestRets);
      _showFECSelfTestRets.ButtonStyle = AppCommon.BranchStyle.OneOfN;
      _showFECSelfTestRets.SetMultilineLabels(SoftpanelResources.FECSelfTest);
      _showFECSelfTestRets.Enabled = true;
      _showFECSelfTestRets.KeyState = AppCommon.SoftKeyStates.None;
      _showFECSelfTestRets.Name = "_showFECSelfTestRets";
      _showFECSelfTestRets.UserEnabled = false;
      _showFECSelfTestRets.ButtonData = false;
      _showFECSelfTestRets.Click = OnShowFECSelfTestRets;
      _showFECSelfTestRets.BranchContext = new SoftPanelActivationInfo(typeof(FECSelfTestPanelInfo));
      _showFECSelfTestRets.Visible = m_FECSelfTestAvailable;
      _showFECSelfTestRets.HelpContext = 50017;
      Add(_showFECSelfTestRets);
    }

    /// <summary>
    /// The service and parameter are looked up again on every click rather than cached. If the
    /// lookup returns something that is not an IEnumParameter, the "as" cast yields null and the
    /// assignment throws.
    /// </summary>
    private void OnShowSourceSelfTestRets(object sender, EventArgs e)
    {
      ISystemDataService serv = InstrumentServiceProvider.GetService<ISystemDataService>();
      Keysight.SA.Data.IEnumParameter selectionPara = serv["Select System SelfTest Results"] as Keysight.SA.Data.IEnumParameter;
      selectionPara.Value = Agilent.SA.Types.SystemSelfTestRetsSelections.Source;
    }

    /// <summary>
    /// Works the same way as the source handler, but selects RfioConv.
    /// </summary>
    private void OnShowRFIOSelfTestRets(object sender, EventArgs e)
    {
      ISystemDataService serv = InstrumentServiceProvider.GetService<ISystemDataService>();
      Keysight.SA.Data.IEnumParameter selectionPara = serv["Select System SelfTest Results"] as Keysight.SA.Data.IEnumParameter;
      selectionPara.Value = Agilent.SA.Types.SystemSelfTestRetsSelections.RfioConv;
    }

    /// <summary>
    /// Works the same way as the source handler, but selects FecConv, which matches the key shown
    /// by the FecTestAvailable flag.
    /// </summary>
    private void OnShowFECSelfTestRets(object sender, EventArgs e)
    {
      ISystemDataService serv = InstrumentServiceProvider.GetService<ISystemDataService>();
      Keysight.SA.Data.IEnumParameter selectionPara = serv["Select System SelfTest Results"] as Keysight.SA.Data.IEnumParameter;
      selectionPara.Value = Agilent.SA.Types.SystemSelfTestRetsSelections.FecConv;
    }
  }
}
