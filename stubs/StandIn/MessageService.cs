// The stand-in instrument's messages: the error queue (history of posted errors), advisories and the status line.
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;

namespace StandIn
{
    public class MessageService : IMessageService
    {
        /// <summary>The queue keeps this many errors; older ones are dropped.</summary>
        public const int QueueSize = 100;

        private readonly List<MessageOrStatusItem> _errors = new List<MessageOrStatusItem>();
        private readonly List<string> _conditions = new List<string>();
        private readonly List<string> _advisories = new List<string>();

        /// <summary>The advisories posted, newest last.</summary>
        public IList<string> Advisories
        {
            get { lock (_advisories) { return _advisories.ToArray(); } }
        }

        /// <summary>Raised with the text of each error or advisory as it is posted; the start shows it.</summary>
        public event Action<string> Posted;

        public void PostErrorMsg(ScpiStatusNumber number, string message)
        {
            PostErrorMsg((int)number, message);
        }

        public void PostErrorMsg(int number, string message)
        {
            lock (_errors)
            {
                _errors.Add(new MessageOrStatusItem(number, message, DateTime.Now));
                if (_errors.Count > QueueSize)
                {
                    _errors.RemoveAt(0);
                }
            }
            Posted?.Invoke(message);
        }

        public void PostErrorMsgGuiOnly(ScpiStatusNumber number, string message)
        {
            PostErrorMsg(number, message);
        }

        public void PostAdvisoryMsg(string message)
        {
            lock (_advisories)
            {
                _advisories.Add(message);
            }
            Posted?.Invoke(message);
        }

        public MessageOrStatusItem[] GetErrorHistory()
        {
            lock (_errors)
            {
                return _errors.ToArray();
            }
        }

        public void ClearErrorQueue()
        {
            lock (_errors)
            {
                _errors.Clear();
            }
        }

        /// <summary>Sets or removes a condition of the status line (e.g. "Align Now All required - DETECTED").</summary>
        public void SetCondition(string message, bool present)
        {
            lock (_conditions)
            {
                _conditions.Remove(message);
                if (present)
                {
                    _conditions.Add(message);
                }
            }
        }

        public void GetStatusLineItems(out object[] items)
        {
            lock (_conditions)
            {
                items = _conditions.ConvertAll(c => (object)new MessageOrStatusItem(c)).ToArray();
            }
        }

        public int GetStatusLineItemCount()
        {
            lock (_conditions)
            {
                return _conditions.Count;
            }
        }
    }
}
