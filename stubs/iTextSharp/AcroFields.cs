// Stands in for iTextSharp's iTextSharp.text.pdf.AcroFields (iTextSharp is not served here).
// Only the members MagicForms calls; PDFsharp 6.2.4 does the work.
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.Advanced;

namespace iTextSharp.text.pdf
{
    public class AcroFields
    {
        internal AcroFields(PdfDocument document)
        {
            Fields = new Dictionary<string, PdfAcroField>();
            PdfAcroForm form = document.AcroForm;
            if (form != null)
                Collect(form.Fields, null);
        }

        /// <summary>The terminal fields of the form, keyed by full name ("parent.child").</summary>
        public Dictionary<string, PdfAcroField> Fields { get; private set; }

        /// <summary>
        /// Sets a field's value: a text field takes the text; a check box takes the name of its on
        /// state (anything else unticks it). Returns false when the form has no such field.
        /// </summary>
        public bool SetField(string name, string value)
        {
            PdfAcroField field;
            if (name == null || !Fields.TryGetValue(name, out field))
                return false;
            value = value ?? "";

            if (field is PdfTextField text)
            {
                text.Text = value; // sets /V and draws the appearance
            }
            else if (field is PdfCheckBoxField box)
            {
                bool on = value != "Off" && OnStateNames(box).Contains(value);
                box.Checked = on; // sets /V and /AS
            }
            else
            {
                field.Elements.SetString(PdfAcroField.Keys.V, value);
            }
            return true;
        }

        private void Collect(PdfAcroField.PdfAcroFieldCollection fields, string parent)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                PdfAcroField field = fields[i];
                string name = field.Elements.GetString(PdfAcroField.Keys.T);
                string full = string.IsNullOrEmpty(parent) ? name : (string.IsNullOrEmpty(name) ? parent : parent + "." + name);

                if (HasChildFields(field))
                    Collect(field.Fields, full);
                else if (!string.IsNullOrEmpty(full) && !Fields.ContainsKey(full))
                    Fields.Add(full, field);
            }
        }

        // Kids carrying a /T are fields; kids without one are only the field's widgets.
        private static bool HasChildFields(PdfAcroField field)
        {
            PdfArray kids = field.Elements.GetArray(PdfAcroField.Keys.Kids);
            if (kids == null) return false;
            foreach (PdfItem item in kids)
            {
                PdfDictionary kid = (item as PdfReference)?.Value as PdfDictionary ?? item as PdfDictionary;
                if (kid != null && kid.Elements.ContainsKey(PdfAcroField.Keys.T))
                    return true;
            }
            return false;
        }

        // The appearance state names of the box's widget(s) other than Off.
        private static IEnumerable<string> OnStateNames(PdfCheckBoxField box)
        {
            var names = new List<string>();
            var widgets = new List<PdfDictionary> { box };
            PdfArray kids = box.Elements.GetArray(PdfAcroField.Keys.Kids);
            if (kids != null)
                foreach (PdfItem item in kids)
                    if (((item as PdfReference)?.Value ?? item) is PdfDictionary kid) widgets.Add(kid);

            foreach (PdfDictionary w in widgets)
            {
                PdfDictionary ap = w.Elements.GetDictionary("/AP");
                PdfDictionary n = ap?.Elements.GetDictionary("/N");
                if (n == null) continue;
                foreach (string key in n.Elements.Keys)
                    if (key != "/Off") names.Add(key.TrimStart('/'));
            }
            return names;
        }
    }
}
