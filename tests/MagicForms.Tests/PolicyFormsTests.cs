using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MagicForms.Tests
{
    /// <summary>Forms filled for one agent and one policy, proposal or member.</summary>
    public class PolicyFormsTests
    {
        /// <summary>Ticks the rows of a selection dialog's grid whose column holds one of the values, then presses OK.</summary>
        internal static void Tick(System.Windows.Forms.Form dialog, string grid, string column, params string[] values)
        {
            foreach (UltraGridRow row in Ui.Get<UltraGrid>(dialog, grid).Rows)
            {
                if (Array.IndexOf(values, Convert.ToString(row.Cells[column].Value)) >= 0)
                {
                    row.Cells["Select"].Value = true;
                }
            }
            Ui.Press(dialog, "ubtnOk");
        }

        [Fact]
        public void Form3264FillsOnePdfPerTickedPolicy()
        {
            MagicForms form = Ui.Choose("Form 3264-Fresh Nomination form");
            Ui.Answer<MultiplePolicySelction>(d => Tick(d, "ugridPoli", "PolicyNo", "951234567", "951234569"));
            Ui.Click(form, "uBtnSelect");

            Ui.Click(form, "ubtnProcess");

            string[] files = FilledPdf.Files();
            Assert.Equal(2, files.Length);
            Assert.EndsWith("Form 3264-Fresh Nomination form_951234567.Pdf", files[0]);
            Dictionary<string, string> fields = FilledPdf.Read(files[0]);
            Assert.Equal("951234567", fields["PolicyNo"]);
        }
    }
}
