// Stand-in for the instrument framework's list parameter (Keysight.SA.Data): a parameter whose value is a list
// of names, such as the instrument's LXI LAN events.
namespace Keysight.SA.Data
{
    public class StringArrayParameter : Parameter
    {
        public StringArrayParameter(string key, string[] defaultValue) : base(key, defaultValue) { }

        public new string[] Value
        {
            get { return (string[])base.Value; }
            set { base.Value = value; }
        }

        public override string FormattedValue
        {
            get { return string.Join(",", Value); }
        }
    }
}
