using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Pdf.AcroForms;
using Xunit;

namespace MagicForms.Tests
{
    /// <summary>Reads back the fields of the PDFs that the program filled into the Temp folder.</summary>
    public static class FilledPdf
    {
        /// <summary>The filled PDFs under the Temp folder (its subfolders included), by name.</summary>
        public static string[] Files()
        {
            // Sorting the names keeps indexes such as Files()[1] stable, since Directory.GetFiles
            // promises no order.
            return Directory.GetFiles(VisualLic.Temp, "*", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
        }

        /// <summary>The one filled PDF's fields that hold a value.</summary>
        public static Dictionary<string, string> Single()
        {
            // The test fails unless exactly one PDF was written, in any folder under Temp.
            return Read(Assert.Single(Files()));
        }

        /// <summary>A date as the program writes it (dd/MM/yyyy in the current culture).</summary>
        public static string Date(int year, int month, int day)
        {
            // In a custom format "/" is the culture's date separator, so the text matches the
            // program only under the same culture.
            return new DateTime(year, month, day).ToString("dd/MM/yyyy");
        }

        /// <summary>Today's age of someone born on the date, as the program computes it.</summary>
        public static string Age(int year, int month, int day)
        {
            return Bralerio.Shared.DateLibrary.CalculateAge(false, new DateTime(year, month, day), DateTime.Now).ToString();
        }

        public static Dictionary<string, string> Read(string path)
        {
            var reader = new iTextSharp.text.pdf.PdfReader(path);
            try
            {
                // Text fields give their text, other fields their /V name. Empty values are
                // dropped, so an absent key means the field was left empty.
                return reader.AcroFields.Fields
                    .Select(f => new KeyValuePair<string, string>(f.Key, f.Value is PdfTextField text ? text.Text : f.Value.Elements.GetName("/V")))
                    .Where(f => !string.IsNullOrEmpty(f.Value))
                    .ToDictionary(f => f.Key, f => f.Value);
            }
            finally
            {
                // The document is released even when reading the fields throws.
                reader.Close();
            }
        }
    }
}
