using System.Linq;
using System.Windows.Forms;
using Agilent.SA.IACUI;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Keysight.SA.Data;
using Xunit;

namespace SystemPanels.Tests
{
    public class ShowTests
    {
        private static string[][] Rows(Control view)
        {
            ListView list = view.Controls.OfType<ListView>().Single();
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        [Fact]
        public void ShowSystemListsTheInstrumentFromItsSettings()
        {
            using (Ui ui = Ui.Start("Model = N9038A", "SerialNumber = MY00000042"))
            {
                ui.Key(KeyType.System);
                ui.Press("Show");
                ui.Press("System");

                Assert.Equal(SystemSelections.System, ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value);
                string[][] rows = Rows(ui.Startup.Views.Current as ShowSystemControl);
                Assert.Contains(rows, r => r[0] == "Product Number" && r[1] == "N9038A");
                Assert.Contains(rows, r => r[0] == "Serial Number" && r[1] == "MY00000042");
                int header = rows.ToList().FindIndex(r => r[0] == "Option");
                Assert.Equal(new[] { "Option", "Name / Description", "Option Version" }, rows[header]);
                Assert.All(rows[header - 1], c => Assert.Equal("", c));
                Assert.Equal(header + 1, rows.Length);
            }
        }
    }
}
