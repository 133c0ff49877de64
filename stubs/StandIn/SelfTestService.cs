// The stand-in instrument's self tests (IWctSTestService, IInternalSourceCtrl): each test measures its modules'
// "SelfTest" settings lines (test | module | measurement | measured value | low limit | high limit), checks each
// value against its limits and keeps the result text in the format of the instrument's result files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public class SelfTestService : IWctSTestService, IInternalSourceCtrl
    {
        private readonly StandInInstrument _instrument;
        private readonly Dictionary<string, string> _results = new Dictionary<string, string>();

        public SelfTestService(StandInInstrument instrument)
        {
            _instrument = instrument;
        }

        public void DoAllSelfTest()
        {
            Run("Source");
            Run("RFIO");
            Run("FEC");
        }

        public void RunSourceSelfTest()
        {
            Run("Source");
        }

        public void DoRFIOSelfTest()
        {
            Run("RFIO");
        }

        public void DoFECSelfTest()
        {
            Run("FEC");
        }

        /// <summary>The cable test measures the "MPA" lines and posts its overall result as an advisory.</summary>
        public void DoMPAdapterCablesTest()
        {
            _instrument.Messages.PostAdvisoryMsg("Multiport Adapter Cables Test: " + Run("MPA").Split('\n')[0]);
        }

        public ListValue GetSourceSelfTestResult()
        {
            return Result("Source");
        }

        public ListValue GetRFIOSelfTestResult()
        {
            return Result("RFIO");
        }

        public ListValue GetFECSelfTestResult()
        {
            return Result("FEC");
        }

        private ListValue Result(string test)
        {
            lock (_results)
            {
                string text;
                return new ListValue(_results.TryGetValue(test, out text) ? text : "Not Run");
            }
        }

        /// <summary>Runs a test: overall result, title, start time (GMT), column titles, then per module its rows.</summary>
        private string Run(string test)
        {
            StringBuilder rows = new StringBuilder();
            bool pass = true;
            string module = null;
            DateTime begins = DateTime.UtcNow;
            foreach (string line in _instrument.Settings.All("SelfTest"))
            {
                string[] f = line.Split('|').Select(s => s.Trim()).ToArray();
                if (f[0] != test)
                {
                    continue;
                }
                Thread.Sleep(20);
                if (f[1] != module)
                {
                    module = f[1];
                    rows.Append("Test for " + module + ":\n");
                }
                double value = double.Parse(f[3], CultureInfo.InvariantCulture);
                bool ok = value >= double.Parse(f[4], CultureInfo.InvariantCulture) && value <= double.Parse(f[5], CultureInfo.InvariantCulture);
                pass &= ok;
                rows.Append(f[2] + ", " + f[3] + ", " + f[4] + " to " + f[5] + ", " + (ok ? "Pass" : "Fail") + "\n");
            }
            string text = (pass ? "Pass" : "Fail") + "\n" + test + " Self Test\n"
                + "Self Test Begins at: " + begins.ToString("dd/MM/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture) + "\n"
                + "==================================================\n"
                + "Name, MeasValue, ValidRange, Result\n" + rows;
            lock (_results)
            {
                _results[test] = text;
            }
            return text;
        }
    }
}
