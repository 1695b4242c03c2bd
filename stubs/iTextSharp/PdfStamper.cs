// Stands in for iTextSharp's iTextSharp.text.pdf.PdfStamper (iTextSharp is not served here).
// Only the members MagicForms calls; PDFsharp 6.2.4 does the work.
using System;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;

namespace iTextSharp.text.pdf
{
    public class PdfStamper
    {
        private readonly PdfReader reader;
        private Stream os;

        /// <summary>
        /// Fills the reader's form and writes it to <paramref name="os"/> on Close().
        /// pdfVersion '\0' keeps the version; append=true asks iTextSharp for an incremental update,
        /// PDFsharp writes the whole document instead (same content for a viewer).
        /// </summary>
        public PdfStamper(PdfReader reader, Stream os, char pdfVersion, bool append)
        {
            this.reader = reader ?? throw new ArgumentNullException(nameof(reader));
            this.os = os ?? throw new ArgumentNullException(nameof(os));
        }

        /// <summary>The form's fields; SetField changes the document written on Close().</summary>
        public AcroFields AcroFields => reader.AcroFields;

        /// <summary>false keeps the fields editable (the only value MagicForms uses).</summary>
        public bool FormFlattening { get; set; }

        /// <summary>Writes the filled document to the stream and closes the stream, as iTextSharp does.</summary>
        public void Close()
        {
            if (os == null) return;
            if (FormFlattening)
                throw new NotSupportedException("The iTextSharp stand-in does not flatten forms.");

            PdfDocument doc = reader.Document;
            // Ask viewers to redraw the fields from their values as well.
            if (doc.AcroForm != null)
                doc.AcroForm.Elements.SetBoolean(PdfAcroForm.Keys.NeedAppearances, true);
            doc.Save(os, true);
            os = null;
        }
    }
}
