// Stand-in for the instrument's remote front-panel interface (Agilent.SA.Web): the logical keys, the
// front-panel service that takes them, and the help-diagnostics contract.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Agilent.SA.Web
{
    /// <summary>The front panel's keys. Each name is the key's AccessibleDescription on the virtual panel.</summary>
    public enum KeyType
    {
        Unknown = 0,
        Frequency, Span, Amplitude, InputOutput, ViewDisplay, TraceDetector, AutoCouple, Bw, Source, Marker, PeakSearch,
        MarkerTo, MarkerFunction, System, QuickSave, Save, Recall, ModePreset, UserPreset, File, Print, Mode, Meas,
        ModeSetup, MeasSetup, Trigger, ControlSweep, Restart, Single, Continuous, FullWindow, ZoomWindow, NextWindow,
        Enter, Left, Right, Up, Down, Help, ReturnMenu, Select, TabBack, Tab, VolumeUp, VolumeDown, Mute, Cancel,
        Delete, Backspace, Decimal, Minus, Number0, Number1, Number2, Number3, Number4, Number5, Number6, Number7,
        Number8, Number9, SoftKey1, SoftKey2, SoftKey3, SoftKey4, SoftKey5, SoftKey6, SoftKey7
    }

    public interface IFrontPanel
    {
        void KeyEntry(KeyType key);
    }

    public enum HardKeysWithoutSoftPanels
    {
        AutoKey, EscapeKey, SingleKey, ContinuousKey, QuickSaveKey, PresetKey
    }

    public enum SoftKeyVariants
    {
        Unknown = 0, ActiveOneOfNSelectionButton, ActiveFunctionButton, AlertGreenButton, GreenButton,
        AlertImmediateActionButton, AutoButton, ImmediateActionButtonWithImage, MoreButton, OneOfNSelectionButton,
        ImmediateActionButton, AlertOneOfNSelectionButton, AutoOneOfNButton, BinaryRotaryButton, OneOfNFanoutButton,
        OneOfNBranchButton, OneOfNSelectionBranchButton, BranchButton, BranchButtonIndirect, RotaryButton
    }

    /// <summary>What the help and test tools ask of the soft-key UI.</summary>
    public interface IHelpDiagnostics
    {
        string CurrentPanelName { get; }
        string SoftKeyName(int position);
        SoftKeyVariants SoftKeyType(int position);
        bool IsSoftkeySelected(int position);
        StringCollection CurrentSoftKeyNames();
        IDictionary<int, KeyValuePair<string, bool>> CurrentSoftKeySelectedStatus();
        int KeyHelpIdByPosition(int position);
        int KeyHelpIdByName(string name);
        int HardKeyHelpId(HardKeysWithoutSoftPanels key);
        int PanelHelpId();
        void Activate(int position);
        void Activate(string name);
        void Enable(int position, bool enable);
        void ActivateHardkey(KeyType key);
        StringCollection KeyScpiCommand(int position);
        StringCollection KeyScpiCommand(string name);
        StringCollection KeyScpiQuery(int position);
        StringCollection KeyScpiQuery(string name);
        void InitiateHelp();
        void CloseHelp();
        void Local();
    }
}
