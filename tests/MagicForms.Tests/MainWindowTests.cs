using System.Data;
using System.IO;
using System.Linq;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MagicForms.Tests
{
    /// <summary>The main window and its pickers, driven as the user drives them.</summary>
    public class MainWindowTests
    {
        private static UltraComboEditor Box(MagicForms form, string name)
        {
            return Ui.Get<UltraComboEditor>(form, name);
        }

        [Fact]
        public void StartListsTheShippedFormsSortedByFormNumber()
        {
            MagicForms form = Ui.Start();

            DataTable forms = (DataTable)Box(form, "ucmbPDF").DataSource;
            Assert.Equal(45, forms.Rows.Count);
            int[] order = forms.AsEnumerable().Select(r => (int)r["SortOrder"]).ToArray();
            Assert.Equal(order.OrderBy(n => n), order);
            Assert.Equal("CLAIM FORM - CIRB2", forms.Rows[0]["Description"]);
            Assert.Contains(forms.AsEnumerable(), r => (string)r["Description"] == "Aadhaar-PAN Link (Individual)");
        }

        [Fact]
        public void ChoosingAFormShowsItsBoxesAndFillsTheAgentAndMemberLists()
        {
            MagicForms form = Ui.Choose("Form 300-Proposal Form ");

            Assert.True(Ui.Get<System.Windows.Forms.Control>(form, "uGrpAgent").Visible);
            Assert.True(Ui.Get<System.Windows.Forms.Control>(form, "GrpLifeAssured").Visible);
            Assert.False(Ui.Get<System.Windows.Forms.Control>(form, "uGrpProposer").Visible);
            DataTable agents = (DataTable)Box(form, "ucmbAgent").DataSource;
            Assert.Equal("Prakash Joshi", agents.Rows.Cast<DataRow>().Single()["Description"]);
            DataTable members = (DataTable)Box(form, "ucmbLifeAssured").DataSource;
            Assert.Equal(4, members.Rows.Count);
        }

        [Fact]
        public void ProcessWithoutAnAgentMarksTheBoxAndFillsNothing()
        {
            MagicForms form = Ui.Choose("Form 680-DGH");
            Box(form, "ucmbCustPoli").Text = "951234567";

            Ui.Click(form, "ubtnProcess");

            Assert.False(Ui.Get<bool>(form, "isValid"));
            Assert.Empty(Directory.GetFiles(VisualLic.Temp));
        }

        [Fact]
        public void AgentPickerReturnsTheChosenAgent()
        {
            MagicForms form = Ui.Choose("Form 680-DGH");
            Ui.Answer<PopUp>(p => Ui.Pick(p, "ugridPoli", 0));

            Ui.Click(form, "uBtnAgentPopup");

            Assert.Equal("A001", Box(form, "ucmbAgent").Value);
        }
    }
}
