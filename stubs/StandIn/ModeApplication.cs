// Stand-in for the running application (mode) and its measurement (IApplication, IMeasurement): the measurement
// runs until it is paused and runs again when it is resumed.
using System;
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public class ModeApplication : IApplication
    {
        public ModeApplication(IDataDictionary data)
        {
            CurrentMeasurement = new Measurement(data);
        }

        public IMeasurement CurrentMeasurement { get; private set; }

        public event EventHandler MeasurementSwappedEvent;
    }

    public class Measurement : IMeasurement
    {
        public Measurement(IDataDictionary data)
        {
            DataDictionary = data;
        }

        public IDataDictionary DataDictionary { get; private set; }

        /// <summary>True while paused.</summary>
        public bool Paused { get; private set; }

        public void Pause()
        {
            Paused = true;
        }

        public void Resume()
        {
            Paused = false;
        }
    }
}
