// Stand-in for the instrument's remote front-panel interface (Agilent.SA.Web): the logical keys, the
// front-panel service that takes them, and the help-diagnostics contract.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Agilent.SA.Web
{
    /// <summary>
    /// The front panel's keys. The mixed-case name of a key is its AccessibleDescription on the virtual panel
    /// and is what ToString gives; the UPPER_SNAKE name the WPF panel uses is an alias of the same value. The
    /// names are declared in value order, so the runtime keeps that order and ToString gives the name its
    /// binary search over the values meets: where that is the second of a pair, the pair is written alias first.
    /// </summary>
    public enum KeyType
    {
        Unknown = 0, Frequency, FREQ = Frequency, Span, SPAN = Span, Amplitude, AMPT = Amplitude,
        InputOutput, IO = InputOutput, ViewDisplay, VIEW = ViewDisplay, TraceDetector, TRACE = TraceDetector,
        AutoCouple, AUTO_COUPLE = AutoCouple, BW, Bw = BW, SOURCE, Source = SOURCE, MARKER, Marker = MARKER,
        PEAK_SEARCH, PeakSearch = PEAK_SEARCH, MARKER_TO, MarkerTo = MARKER_TO,
        MARKER_FUNCTION, MarkerFunction = MARKER_FUNCTION, SYSTEM, System = SYSTEM, QUICK_SAVE, QuickSave = QUICK_SAVE,
        Save, SAVE = Save, Recall, RECALL = Recall, ModePreset, MODE_PRESET = ModePreset,
        UserPreset, USER_PRESET = UserPreset, File, FILE = File, Print, PRINT = Print, Mode, MODE = Mode,
        Meas, MEAS = Meas, ModeSetup, MODE_SETUP = ModeSetup, MEAS_SETUP, MeasSetup = MEAS_SETUP,
        TRIGGER, Trigger = TRIGGER, SWEEP_CONTROL, ControlSweep = SWEEP_CONTROL, RESTART, Restart = RESTART,
        Single, SINGLE = Single, Continuous, CONTINUOUS = Continuous, FullWindow, FULL_SCREEN = FullWindow,
        ZoomWindow, ZOOM = ZoomWindow, NextWindow, NEXT_WINDOW = NextWindow, ENTER, Enter = ENTER, LEFT, Left = LEFT,
        RIGHT, Right = RIGHT, UP, Up = UP, DOWN, Down = DOWN, HELP, Help = HELP, RETURN, ReturnMenu = RETURN,
        SELECT, Select = SELECT, TabBack, TAB_LEFT = TabBack, Tab, TAB_RIGHT = Tab,
        VolumeUp, AUDIO_VOLUME_UP = VolumeUp, VolumeDown, AUDIO_VOLUME_DN = VolumeDown, Mute, AUDIO_MUTE = Mute,
        Cancel, ESC = Cancel, Delete, DELETE = Delete, Backspace, BACK_SPACE = Backspace, Decimal, DECI = Decimal,
        MINUS, Minus = MINUS, NUM0, Number0 = NUM0, NUM1, Number1 = NUM1, NUM2, Number2 = NUM2, NUM3, Number3 = NUM3,
        NUM4, Number4 = NUM4, NUM5, Number5 = NUM5, NUM6, Number6 = NUM6, Number7, NUM7 = Number7,
        Number8, NUM8 = Number8, Number9, NUM9 = Number9, SoftKey1, SOFT_KEY_1 = SoftKey1,
        SoftKey2, SOFT_KEY_2 = SoftKey2, SOFT_KEY_3, SoftKey3 = SOFT_KEY_3, SOFT_KEY_4, SoftKey4 = SOFT_KEY_4,
        SOFT_KEY_5, SoftKey5 = SOFT_KEY_5, SOFT_KEY_6, SoftKey6 = SOFT_KEY_6, SoftKey7, SOFT_KEY_7 = SoftKey7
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
