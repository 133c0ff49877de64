// Stand-in for the instrument framework's soft-key enums (Agilent.SA.AppCommon). Where the project's files
// name one value two ways, both names share one value; styles only choose how a key is drawn here.
using System;

namespace Agilent.SA.AppCommon
{
    public enum SoftKeyStates
    {
        Normal = 0, None = 0, NoState = 0, Default = 0, StateBase = 0, AllUp = 0,
        Enabled = 1, Visible = 1, Unlocked = 1, New = 1, On = 1, Armed = 1,
        Selected = 2, SelectedActive = 2,
        NotSelected = 3, UnSelected = 3, Unselected = 3, Inactive = 3,
        Active = 4,
        Running = 5
    }

    /// <summary>
    /// The seven key slots. KeyPosition1..7 are the slots 0..6; the other names of a slot carry other
    /// values (so that every name is listed once by Enum.GetValues) and give their slot as value % 10.
    /// Position1..4 name the slots 1..4, as the designer layouts of the hand-built panels place them.
    /// </summary>
    public enum SoftKeyPosition
    {
        KeyPosition1 = 0, KeyPosition2 = 1, KeyPosition3 = 2, KeyPosition4 = 3, KeyPosition5 = 4, KeyPosition6 = 5, KeyPosition7 = 6,
        One = 10, Two = 11, Three = 12, Four = 13, Five = 14, Six = 15, Seven = 16,
        First = 20, Second = 21, Third = 22, Fourth = 23, Fifth = 24,
        Key2 = 31, Key3 = 32, Key4 = 33, Key5 = 34,
        Position1 = 41, Position2 = 42, Position3 = 43, Position4 = 44
    }

    public enum ImmediateActionStyle
    {
        Normal = 0, NORMAL = 0, Default = 0, Regular = 0, Action, ActionOnPress, ActionOnRelease, ActionWithAlternateLabelColor,
        Advisory, AlignNowAllOptRedOption1, AlignNowOptRedOption1, Blank, BlankTwoLine, ErrorStateStyle, Execute,
        FixedLabelDoubleValue, ImmediateActionOneLine, ImmediateActionThreeLine, ImmediateActionTwoLine, Indicator,
        KeyNoFunction, MultiLine, Multiline = MultiLine, MultilineSupplementaltext, MultilineYellow, NoButton,
        NormalMultiline, NormalMultilineShifted, NormalNumeric, NormalNumericShifted, Null, Pressed, PushButtonKeyObserver,
        Radio, RestoreSettings, ServiceADCSettings, ServiceBandlockSelection, ServiceCurrentIFFlatness,
        ServiceLanguageLabel, ShowDialog, ShowStatusAction, ShowStatusDialog, Slash, SmallStyle, Style1, Style2, Style3,
        TitlePushButtonDataText, TwoLine
    }

    [Flags]
    public enum BranchStyle
    {
        Normal = 0, Regular = 0, Default = 0,
        Action = 1 << 0, AdvanceDisplay = 1 << 1, Blank = 1 << 2, BlankArrow = 1 << 3, Branch = 1 << 4,
        BranchButton = 1 << 5, BranchButtonOneLine = 1 << 6, Branch_with_Data = 1 << 7, Branch_with_Dynamic_Data = 1 << 8,
        CheckBox = 1 << 9, CheckBoxWithIndirectText = 1 << 10, Default2 = 1 << 11, EnabledWhenSelected = 1 << 12,
        Explorer = 1 << 13, FixedDataLabelNoIndication = 1 << 14, FixedLabelDoubleValue = 1 << 15, GPIBController = 1 << 16,
        Highlight = 1 << 17, Indicator = 1 << 18, Indirect = 1 << 19, Installer = 1 << 20, LargeStyle = 1 << 21,
        Menu = 1 << 22, MultiLine = 1 << 23, Multiline = MultiLine, MultilineIndirect = 1 << 24, NoExplorer = 1 << 25,
        NoIndiciator = 1 << 26, OneOfN = 1 << 27, Panel = 1 << 28, RegularTwoLine = 1 << 29, RegularWithData = 1 << 30,
        ResourceOn = 1 << 31, RightArrow = Branch, SmallStyle = LargeStyle
    }

    public enum RotaryStyle
    {
        Normal = 0, Default = 0, LabelsSelectable, OffOn, OnePress, Simple, TrueFalse, TwoState
    }

    public enum ActiveFunctionStyle
    {
        Normal = 0, Default = 0, ActiveFunction, Default3, EntryAscii, GPIBAddress, Numeric, NumericQuickListOption,
        Parameter, StringMultiline, TitleActiveDataReadOnly, UpDown
    }

    public enum GreenButtonStyle
    {
        Alert = 0, Sticky, Toggle
    }

    public enum ActiveOneOfNSelectionStyle
    {
        ActiveKeyModify = 0, ActiveStringMultiline
    }
}
