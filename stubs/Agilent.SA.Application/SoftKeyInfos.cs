// Stand-in for the instrument framework's soft-key infos (Agilent.SA.Application): what a panel declares
// about each key. One class serves every kind; the interface a key is created for decides what a press does.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Keysight.SA.Data;

namespace Agilent.SA.Application
{
    public interface ISoftKeyInfo
    {
        string Name { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool UserEnabled { get; set; }
        int HelpContext { get; set; }
        SoftKeyStates KeyState { get; set; }
        bool SelectedKeyState { get; set; }
        object ButtonData { get; set; }
        /// <summary>The slot (0..6) the key takes on its page; -1 places it after the previous key.</summary>
        KeyPosition Position { get; set; }
        string LabelText1 { get; set; }
        string LabelText2 { get; set; }
        string LabelText3 { get; set; }
        string SupplementalText { get; set; }
        string SupplementalText2 { get; set; }
        string IndirectText { get; set; }
        string Readback1 { get; set; }
        string Readback2 { get; set; }
        string DataText { get; set; }
        SoftPanelActivationInfo BranchContext { get; set; }
        EventHandler Click { get; set; }
        EventHandler DisabledClick { get; set; }
        SoftKey SoftKey { get; }
        SoftKey CreateSoftKey();
        void SetMultilineLabels(string labels);
        void SetMultilineSupplemental(string text);
        void SetMultilineReadback(string text);
    }

    /// <summary>A key info's slot: set as a number or as a SoftKeyPosition (its slot), read as a number.</summary>
    public struct KeyPosition
    {
        private readonly int _slot;

        private KeyPosition(int slot)
        {
            _slot = slot;
        }

        public static implicit operator KeyPosition(int slot) { return new KeyPosition(slot); }
        public static implicit operator KeyPosition(SoftKeyPosition position) { return new KeyPosition(SoftKey.SlotOf(position)); }
        public static implicit operator int(KeyPosition position) { return position._slot; }
    }

    public interface IOneOfNSelectionInfo : ISoftKeyInfo { }

    public interface IBranchInfo : ISoftKeyInfo { }

    public interface IImmediateActionSoftKeyInfo : IOneOfNSelectionInfo
    {
        ImmediateActionStyle ButtonStyle { get; set; }
    }

    public interface IAlertInfo
    {
        string MsgBoxCaption { get; set; }
        string MsgBoxMessage { get; set; }
        MessageBoxButtons MsgBoxButtons { get; set; }
        MessageBoxIcon MsgBoxIcon { get; set; }
    }

    public interface IAlertImmediateActionSoftKeyInfo : IImmediateActionSoftKeyInfo, IAlertInfo { }

    public interface IOneOfNSelectionSoftKeyInfo : IImmediateActionSoftKeyInfo { }

    public interface IAlertOneOfNSelectionSoftKeyInfo : IOneOfNSelectionSoftKeyInfo, IAlertInfo { }

    public interface IAlertGreenSoftKeyInfo : IOneOfNSelectionInfo, IAlertInfo
    {
        GreenButtonStyle ButtonStyle { get; set; }
    }

    public interface IBranchSoftKeyInfo : IBranchInfo, IOneOfNSelectionInfo
    {
        BranchStyle ButtonStyle { get; set; }
    }

    public interface IOneOfNSelectionBranchSoftKeyInfo : IBranchInfo, IOneOfNSelectionInfo
    {
        BranchStyle ButtonStyle { get; set; }
    }

    public interface IActiveFunctionSoftKeyInfo : IOneOfNSelectionInfo
    {
        ActiveFunctionStyle ButtonStyle { get; set; }
        IParameter SelectedDataParameter { get; set; }
    }

    public interface IActiveOneOfNSelectionSoftKeyInfo : IOneOfNSelectionInfo
    {
        ActiveOneOfNSelectionStyle ButtonStyle { get; set; }
        IParameter SelectedDataParameter { get; set; }
    }

    public interface IRotarySoftKeyInfo : ISoftKeyInfo
    {
        RotaryStyle ButtonStyle { get; set; }
        IBooleanParameter SelectedBooleanParameter { get; set; }
        IEnumParameter SelectedEnumParameter { get; set; }
        void AddElement(string label, object value);
        void AddElement(string trueLabel, string falseLabel);
        void AddElement(IOnOffParameter parameter);
    }

    public interface IOneOfNBranchSoftKeyInfo : IBranchInfo
    {
        OneOfNBranchStyle ButtonStyle { get; set; }
        IEnumParameter SelectedEnumParameter { get; set; }
    }

    public interface IOneOfNMenuSoftKeyInfo : ISoftKeyInfo
    {
        OneOfNBranchStyle ButtonStyle { get; set; }
        IParameter Param { get; set; }
        string MenuTitle { get; set; }
        void Add(object enumValue, string label, int helpContext);
    }

    public enum OneOfNBranchStyle
    {
        Normal = 0, BranchMultilineOneLineReadback, BranchOneOf2, MultilineMenuLabelOnly4Line
    }

    public class ActiveContextEventArgs : EventArgs
    {
        public ActiveContextEventArgs(bool isPrevious)
        {
            IsPrevious = isPrevious;
        }

        public bool IsPrevious { get; private set; }
    }

    public static class SoftKeyInfoFactory
    {
        /// <summary>A new key info of the kind T names; the argument is not used.</summary>
        public static T CreateInstance<T>(T unused) where T : class
        {
            Type kind = typeof(T);
            if (kind == typeof(IImmediateActionSoftKeyInfo) || kind == typeof(IAlertImmediateActionSoftKeyInfo))
            {
                return (T)(object)new ImmediateActionSoftKeyInfo(kind);
            }
            return (T)(object)new SoftKeyInfo(kind);
        }
    }

    /// <summary>
    /// How a soft key asks the user to confirm an alert key (OK/Cancel). Tests may replace it; the start uses
    /// a message box.
    /// </summary>
    public static class Confirmation
    {
        public static Func<IWin32Window, string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> Ask =
            (owner, text, caption, buttons, icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }
}
