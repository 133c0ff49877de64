using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.AppCommon;
using Agilent.SA.Types;

/// <summary>
/// Soft-key menu with three one-of-N choices that set the low-noise path lock parameter.
/// </summary>
public class LowNoisePathPanelInfo : SoftPanelInfo
{
    //use SoftKeyInfoFactory.CreateInstance(xxxInfo) if possible to create instance
    private IOneOfNSelectionSoftKeyInfo _Normal, _On, _Off;
    
    protected IEnumParameter _lowNoisePathLockParam;

    /// <summary>
    /// LowNoisePath Panel Info class
    /// </summary>
    /// <param name="data"></param>
    public LowNoisePathPanelInfo(IDataDictionary data)
        : base(data)
    {
        Initialize();
    }

    private void Initialize()
    {
        // Short title shown for the panel; Name is taken from the type so it stays unique per
        // panel class.
        Title = "LNP";
        this.Name = typeof(LowNoisePathPanelInfo).Name;

        //initialize one member variable for each menu item of soft key panel
        //use SoftKeyInfoFactory.CreateInstance to create instance, because it helps to set 
        //some common properties; This is the recommended way of creating a type of soft key
        _Normal = SoftKeyInfoFactory.CreateInstance(_Normal);
        _On = SoftKeyInfoFactory.CreateInstance(_On);
        _Off = SoftKeyInfoFactory.CreateInstance(_Off);

        // Fetched before the keys are configured so the binding at the end of Initialize can use
        // it; the key string must match the name registered in the data dictionary.
        _lowNoisePathLockParam = _dataDictionary.SafeGet<IEnumParameter>("LowNoisePathLock");

        //properties for menu item "Normal"
        _Normal.ButtonStyle = ImmediateActionStyle.NORMAL;
        
        _Normal.SetMultilineLabels(ResourceCatalog.EnumDisplayNames.CommonNormal); //text display in gui
        // Each key is named from its own ToString, so the three names differ only if the factory
        // instances produce distinct strings.
        _Normal.Name = _Normal.ToString(); // use type of soft key as name   
        _Normal.UserEnabled = true;   //true/false; If false, user can't modify property Enabled 
        _Normal.Enabled = true;       //true/false; property Enabled may be modified by user
        _Normal.Visible = true;       //true/false; menu item "Normal" is visible or not
        _Normal.ButtonData = LowNoisePathLockEnum.Normal;   // Optional Data - Data needed to perform the action or state change
        _Normal.BranchContext = ReturnToPrevious;   //ReturnToPrevious or JumpToSoftPanel;
                                                    //If JumpToSoftPanel, assign soft panel info of target soft panel to property ButtonData using polymorphism

        _Normal.HelpContext = 0;    // help page name

        //add menu item "Normal" into soft key panel
        Add(_Normal);

        //properties for menu item "On"
        _On.ButtonStyle = ImmediateActionStyle.NORMAL;
        _On.SetMultilineLabels(ResourceCatalog.EnumDisplayNames.LnpLockOn); //text display in gui
        _On.Name = _On.ToString();    // use type of soft key as name
        _On.UserEnabled = true;       //true/false; If false, user can't modify property Enabled 
        _On.Enabled = true;           //true/false; property Enabled may be modified by user
        _On.Visible = true;           //true/false; menu item "On" is visible or not
        _On.ButtonData = LowNoisePathLockEnum.LockOn;   // Optional Data - Data needed to perform the action or state change
        _On.BranchContext = ReturnToPrevious;   //ReturnToPrevious or JumpToSoftPanel;
                                                //If JumpToSoftPanel, assign soft panel info of target soft panel to property ButtonData using polymorphism

        _On.HelpContext = 0;   // help page name

        //add menu item "On" into soft key panel
        Add(_On);

        //properties for menu item "Off"
        _Off.ButtonStyle = ImmediateActionStyle.NORMAL;
        _Off.SetMultilineLabels(ResourceCatalog.EnumDisplayNames.LnpLockOff); //text display in gui
        _Off.Name = _Off.ToString();  // use type of soft key as name  
        _Off.UserEnabled = true;      //true/false; If false, user can't modify property Enabled 
        _Off.Enabled = true;          //true/false; property Enabled may be modified by user
        _Off.Visible = true;          //true/false; menu item "Off" is visible or not
        _Off.ButtonData = LowNoisePathLockEnum.LockOff;   // Optional Data - Data needed to perform the action or state change
        _Off.BranchContext = ReturnToPrevious;   //ReturnToPrevious or JumpToSoftPanel;
                                                 //If JumpToSoftPanel, assign soft panel info of target soft panel to property ButtonData using polymorphism

        _Off.HelpContext = 0;      // help page name

        //add menu item "Off" into soft key panel
        Add(_Off);

        // The order in this array must match the order of the Add calls above and the
        // LowNoisePathLockEnum values in ButtonData, so that Normal, On and Off map one to one
        // onto the bound parameter's choices.
        OneOfNInfoList normalOption = new OneOfNInfoList(new IOneOfNSelectionInfo[] // array of soft key info of "OneOfN" type
        {
            _Normal,_On,_Off
        });

        // Binding the list to the LowNoisePathLock parameter is what keeps exactly one of the
        // three keys selected; if the dictionary lookup above yields null, the selection has
        // nothing to follow.
        normalOption.BindParameter = _lowNoisePathLockParam;
        base.OneOfNInfoListCollection.Add(normalOption);
    }
}
