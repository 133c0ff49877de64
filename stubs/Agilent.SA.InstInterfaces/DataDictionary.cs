// Stand-in for the instrument framework's data dictionary and service registry (Agilent.SA.InstInterfaces).
using System;
using System.Collections.Generic;
using Keysight.SA.Data;

namespace Agilent.SA.InstInterfaces
{
    /// <summary>Named data: parameters and plain objects (such as the platform database).</summary>
    public interface IDataDictionary
    {
        object this[string key] { get; }

        /// <summary>The entry as T, or default(T) when it is missing or of another type.</summary>
        T SafeGet<T>(string key);

        bool Contains(string key);
    }

    public class DataDictionary : IDataDictionary
    {
        private readonly Dictionary<string, object> _entries = new Dictionary<string, object>();

        public object this[string key]
        {
            get
            {
                object o;
                return key != null && _entries.TryGetValue(key, out o) ? o : null;
            }
        }

        public T SafeGet<T>(string key)
        {
            object o = this[key];
            return o is T ? (T)o : default(T);
        }

        public bool Contains(string key)
        {
            return _entries.ContainsKey(key);
        }

        public void Add(string key, object entry)
        {
            _entries[key] = entry;
        }

        public IEnumerable<KeyValuePair<string, object>> Entries
        {
            get { return _entries; }
        }
    }

    /// <summary>The services of the running instrument, by interface type.</summary>
    public static class InstrumentServiceProvider
    {
        private static readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static T GetService<T>() where T : class
        {
            return GetService(typeof(T)) as T;
        }

        public static object GetService(Type serviceType)
        {
            lock (_services)
            {
                object s;
                return _services.TryGetValue(serviceType, out s) ? s : null;
            }
        }

        public static void AddService(Type serviceType, object service)
        {
            lock (_services)
            {
                _services[serviceType] = service;
            }
        }

        public static void RemoveService(Type serviceType)
        {
            lock (_services)
            {
                _services.Remove(serviceType);
            }
        }

        public static void Clear()
        {
            lock (_services)
            {
                _services.Clear();
            }
        }
    }

    public interface ISystemDataService
    {
        IDataObject this[string key] { get; }
        IDataDictionary DataDictionary { get; }
    }
}
