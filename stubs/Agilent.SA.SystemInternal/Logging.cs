// Stand-in for the instrument's internal services (Agilent.SA.SystemInternal): the message log and the
// key-stroke record line.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Agilent.SA.SystemInternal
{
    /// <summary>The instrument's message log; entries go to the trace output and are kept.</summary>
    public class MessageLogger
    {
        private static readonly MessageLogger _instance = new MessageLogger();
        private readonly List<string> _entries = new List<string>();

        public static MessageLogger Instance
        {
            get { return _instance; }
        }

        public IList<string> Entries
        {
            get { return _entries; }
        }

        public void PublishData(string message, EventLogEntryType type)
        {
            Add(type + ": " + message);
        }

        public void PublishException(string where, Exception e)
        {
            Add("Exception in " + where + ": " + e.Message);
        }

        private void Add(string entry)
        {
            lock (_entries)
            {
                _entries.Add(entry);
            }
            Trace.WriteLine(entry);
        }
    }

    /// <summary>One line of the key-stroke history: "seq#, keycode, keyname", the keycode as e.g. "Ctrl+Shift+F".</summary>
    public class FPKeystroke
    {
        public FPKeystroke(int sequence, Keys key, string name)
        {
            Sequence = sequence;
            Key = key;
            Name = name;
        }

        public int Sequence { get; private set; }
        public Keys Key { get; private set; }
        public string Name { get; private set; }

        public override string ToString()
        {
            return Sequence + ", " + new KeysConverter().ConvertToInvariantString(Key) + ", " + Name;
        }
    }
}
