// Stands in for iTextSharp's iTextSharp.text.pdf.PdfReader (iTextSharp is not served here).
// Only the members MagicForms calls; PDFsharp 6.2.4 does the work.
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace iTextSharp.text.pdf
{
    public class PdfReader
    {
        internal PdfDocument Document { get; private set; }

        /// <summary>Opens the fillable PDF at <paramref name="filename"/> for filling.</summary>
        public PdfReader(string filename)
        {
            // On Linux PDFsharp needs a font resolver before it renders a text field's value.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();

            Document = PdfSharp.Pdf.IO.PdfReader.Open(filename, PdfDocumentOpenMode.Modify);
            AcroFields = new AcroFields(Document);
        }

        /// <summary>The form's fields, keyed by full name.</summary>
        public AcroFields AcroFields { get; private set; }

        public void Close()
        {
            if (Document != null)
            {
                Document.Dispose();
                Document = null;
            }
        }
    }
}
