// Stand-in for the instrument framework's parameter model (Keysight.SA.Data): typed parameters that keep
// their value, default and enabled state and raise ValueChanged and AfterValueChanged after a change; an enum
// value shows its Description, else its name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Keysight.SA.Data
{
    /// <summary>Anything the data dictionaries hold that has a value.</summary>
    public interface IDataObject
    {
        object Value { get; set; }
    }

    public interface IParameter : IDataObject
    {
        string Key { get; set; }
        bool Enabled { get; set; }
        object DefaultObject { get; }
        string FormattedValue { get; }
        event EventHandler ValueChanged;
        event EventHandler AfterValueChanged;
        event EventHandler EnabledChanged;
        /// <summary>Sets the value from text typed on the front panel; false when it does not parse.</summary>
        bool SetFromText(string text);
        void Reset();
    }

    public interface IBooleanParameter : IParameter
    {
        new bool Value { get; set; }
        bool DefaultEnableState { get; }
    }

    public interface IIntParameter : IParameter
    {
        new int Value { get; set; }
    }

    public interface IDoubleParameter : IParameter
    {
        new double Value { get; set; }
    }

    public interface IFrequencyParameter : IDoubleParameter
    {
    }

    public interface ITimeOfDayParameter : IDoubleParameter
    {
        string FormattedString { get; set; }
    }

    public interface IStringParameter : IParameter
    {
        new string Value { get; set; }
    }

    public class EnumMemberInfo
    {
        public EnumMemberInfo(object value, string displayName, bool enabled)
        {
            EnumValue = value;
            DisplayName = displayName;
            Enabled = enabled;
        }

        public object EnumValue { get; private set; }
        public string DisplayName { get; private set; }
        public bool Enabled { get; set; }
    }

    public class EnumMembers
    {
        private readonly List<EnumMemberInfo> _members;

        public EnumMembers(Type enumType)
        {
            _members = new List<EnumMemberInfo>();
            foreach (object v in Enum.GetValues(enumType))
            {
                if (_members.Find(m => m.EnumValue.Equals(v)) == null)
                {
                    DescriptionAttribute display = (DescriptionAttribute)Attribute.GetCustomAttribute(enumType.GetField(Enum.GetName(enumType, v)), typeof(DescriptionAttribute));
                    _members.Add(new EnumMemberInfo(v, display != null ? display.Description : Enum.GetName(enumType, v), true));
                }
            }
        }

        public EnumMemberInfo[] GetEnumMemberInfo()
        {
            return _members.ToArray();
        }

        public EnumMemberInfo Find(object value)
        {
            return _members.Find(m => m.EnumValue.Equals(value));
        }
    }

    public interface IEnumParameter : IParameter
    {
        Type EnumType { get; }
        EnumMembers Members { get; }
        EnumMemberInfo GetEnumMemberInfo(object value);
    }

    public interface IEnumParameter<T> : IEnumParameter
    {
        new T Value { get; set; }
        T DefaultValue { get; set; }
    }

    public enum OnOffValue
    {
        Off = 0,
        On = 1
    }

    public interface IOnOffParameter : IEnumParameter<OnOffValue>
    {
    }

    /// <summary>
    /// A value with a default and an enabled state. A set that changes the value raises ValueChanged,
    /// then AfterValueChanged; a set to the same value raises nothing.
    /// </summary>
    public abstract class Parameter : IParameter
    {
        private object _value;
        private bool _enabled = true;

        protected Parameter(string key, object defaultValue)
        {
            Key = key;
            DefaultObject = defaultValue;
            _value = defaultValue;
        }

        public string Key { get; set; }

        public object DefaultObject { get; protected set; }

        public bool DefaultEnableState { get; set; } = true;

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    EnabledChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public object Value
        {
            get { return _value; }
            set
            {
                object v = Coerce(value);
                if (Equals(v, _value))
                {
                    return;
                }
                _value = v;
                ValueChanged?.Invoke(this, EventArgs.Empty);
                AfterValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual string FormattedValue
        {
            get { return Convert.ToString(_value, CultureInfo.InvariantCulture); }
        }

        public event EventHandler ValueChanged;
        public event EventHandler AfterValueChanged;
        public event EventHandler EnabledChanged;

        protected virtual object Coerce(object value)
        {
            return value;
        }

        public virtual bool SetFromText(string text)
        {
            return false;
        }

        public void Reset()
        {
            Value = DefaultObject;
        }

        public override string ToString()
        {
            return FormattedValue;
        }
    }

    public class BooleanParameter : Parameter, IBooleanParameter
    {
        public BooleanParameter(string key = null, bool defaultValue = false) : base(key, defaultValue) { }

        public new bool Value
        {
            get { return (bool)base.Value; }
            set { base.Value = value; }
        }

        protected override object Coerce(object value)
        {
            if (value is OnOffValue)
            {
                return (OnOffValue)value == OnOffValue.On;
            }
            return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public override bool SetFromText(string text)
        {
            bool b;
            if (!bool.TryParse(text, out b))
            {
                return false;
            }
            Value = b;
            return true;
        }
    }

    public class IntParameter : Parameter, IIntParameter
    {
        public IntParameter(string key = null, int defaultValue = 0) : base(key, defaultValue) { }

        /// <summary>The limits a typed value must keep; a value outside is refused.</summary>
        public int Min { get; set; } = int.MinValue;
        public int Max { get; set; } = int.MaxValue;

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }

        protected override object Coerce(object value)
        {
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public override bool SetFromText(string text)
        {
            int i;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) || i < Min || i > Max)
            {
                return false;
            }
            Value = i;
            return true;
        }
    }

    public class DoubleParameter : Parameter, IDoubleParameter
    {
        public DoubleParameter(string key = null, double defaultValue = 0) : base(key, defaultValue) { }

        public new double Value
        {
            get { return (double)base.Value; }
            set { base.Value = value; }
        }

        protected override object Coerce(object value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public override bool SetFromText(string text)
        {
            double d;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return false;
            }
            Value = d;
            return true;
        }
    }

    /// <summary>A frequency in Hz, shown with an engineering unit (e.g. "3.6 GHz").</summary>
    public class FrequencyParameter : DoubleParameter, IFrequencyParameter
    {
        public FrequencyParameter() : this(null, 0) { }

        public FrequencyParameter(string key, double defaultValue) : base(key, defaultValue) { }

        public override string FormattedValue
        {
            get
            {
                double v = Value;
                string[] units = { "Hz", "kHz", "MHz", "GHz" };
                int u = 0;
                while (u < units.Length - 1 && Math.Abs(v) >= 1000)
                {
                    v /= 1000;
                    u++;
                }
                return v.ToString("0.######", CultureInfo.InvariantCulture) + " " + units[u];
            }
        }
    }

    /// <summary>A time of day in seconds after midnight.</summary>
    public class TimeOfDayParameter : DoubleParameter, ITimeOfDayParameter
    {
        public TimeOfDayParameter(string key = null, double defaultValue = 0) : base(key, defaultValue) { }

        public string FormattedString
        {
            get { return TimeSpan.FromSeconds(Value).ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture); }
            set
            {
                TimeSpan t;
                if (value != null && TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out t))
                {
                    Value = t.TotalSeconds;
                }
            }
        }

        public override string FormattedValue
        {
            get { return FormattedString; }
        }

        public override bool SetFromText(string text)
        {
            TimeSpan t;
            if (!TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out t))
            {
                return base.SetFromText(text);
            }
            Value = t.TotalSeconds;
            return true;
        }
    }

    /// <summary>A date held as the number yyyymmdd.</summary>
    public class DateFormatParameter : IntParameter
    {
        public DateFormatParameter(string key = null, int defaultValue = 0) : base(key, defaultValue) { }

        public string FormattedString
        {
            get { return Value.ToString("00000000", CultureInfo.InvariantCulture); }
            set
            {
                int i;
                if (value != null && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                {
                    Value = i;
                }
            }
        }
    }

    public class StringParameter : Parameter, IStringParameter
    {
        public StringParameter(string key = null, string defaultValue = "") : base(key, defaultValue) { }

        public new string Value
        {
            get { return (string)base.Value; }
            set { base.Value = value; }
        }

        protected override object Coerce(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public override bool SetFromText(string text)
        {
            Value = text;
            return true;
        }
    }

    public class EnumParameter<T> : Parameter, IEnumParameter<T>
    {
        public EnumParameter() : this(null, default(T)) { }

        /// <summary>A free-standing parameter, not held by any data dictionary.</summary>
        public EnumParameter(bool local) : this(null, default(T)) { }

        public EnumParameter(string key, T defaultValue) : base(key, defaultValue)
        {
            Members = new EnumMembers(typeof(T));
        }

        public Type EnumType
        {
            get { return typeof(T); }
        }

        public EnumMembers Members { get; private set; }

        public new T Value
        {
            get { return (T)base.Value; }
            set { base.Value = value; }
        }

        public T DefaultValue
        {
            get { return (T)DefaultObject; }
            set { DefaultObject = value; }
        }

        public EnumMemberInfo GetEnumMemberInfo(object value)
        {
            return Members.Find(Coerce(value));
        }

        public override string FormattedValue
        {
            get
            {
                EnumMemberInfo m = Members.Find(base.Value);
                return m != null ? m.DisplayName : base.FormattedValue;
            }
        }

        protected override object Coerce(object value)
        {
            if (value is string)
            {
                return Enum.Parse(typeof(T), (string)value, true);
            }
            if (value is bool && typeof(T) == typeof(OnOffValue))
            {
                return (bool)value ? OnOffValue.On : OnOffValue.Off;
            }
            return Enum.ToObject(typeof(T), value);
        }

        public override bool SetFromText(string text)
        {
            try
            {
                Value = (T)Coerce(text);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }

    public class OnOffParameter : EnumParameter<OnOffValue>, IOnOffParameter
    {
        public OnOffParameter(string key = null, OnOffValue defaultValue = OnOffValue.Off) : base(key, defaultValue) { }
    }

    /// <summary>One parameter per key (e.g. per LXI LAN event), all created from the same default.</summary>
    public abstract class KeyedParameter : Parameter
    {
        private readonly Dictionary<string, IParameter> _byKey = new Dictionary<string, IParameter>();
        private readonly Func<string, IParameter> _create;

        protected KeyedParameter(string key, Func<string, IParameter> create) : base(key, null)
        {
            _create = create;
        }

        public IParameter GetKeyedParameter(string key)
        {
            IParameter p;
            if (!_byKey.TryGetValue(key, out p))
            {
                p = _create(key);
                _byKey[key] = p;
            }
            return p;
        }

        public IEnumerable<string> Keys
        {
            get { return _byKey.Keys; }
        }
    }

    public class KeyedStringParameter : KeyedParameter
    {
        public KeyedStringParameter(string key, string defaultValue)
            : base(key, k => new StringParameter(k, defaultValue)) { }
    }

    public class KeyedBooleanParameter : KeyedParameter
    {
        public KeyedBooleanParameter(string key, bool defaultValue)
            : base(key, k => new BooleanParameter(k, defaultValue)) { }
    }

    public class KeyedEnumParameter<T> : KeyedParameter
    {
        public KeyedEnumParameter(string key, T defaultValue)
            : base(key, k => new EnumParameter<T>(k, defaultValue)) { }
    }
}
