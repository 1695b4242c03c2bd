// Stand-in for Infragistics' UltraValidator, built on the Windows Forms ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.Misc
{
    public enum NotificationAction { ErrorProvider }

    public enum EmptyValueCriteria { NullNotAllowed }

    public delegate void ValidationErrorHandler(object sender, ValidationErrorEventArgs e);

    public class ValidationErrorEventArgs : EventArgs
    {
        public ValidationErrorEventArgs(Control control)
        {
            Control = control;
        }

        /// <summary>The control whose value failed.</summary>
        public Control Control { get; }
    }

    /// <summary>How a failed control is reported: an error icon beside it whose tooltip is <see cref="Text"/>.</summary>
    public class NotificationSettings
    {
        public NotificationAction Action { get; set; }

        /// <summary>The error icon.</summary>
        public Image Image { get; set; }

        public string Caption { get; set; }

        public string Text { get; set; }
    }

    /// <summary>The check made on one control.</summary>
    public class ValidationSettings
    {
        /// <summary>When true the control's value must not be empty (null, DBNull or empty text).</summary>
        public bool IsRequired { get; set; }

        public EmptyValueCriteria EmptyValueCriteria { get; set; }

        /// <summary>Kept; no condition is evaluated (the program only clears it).</summary>
        public object Condition { get; set; }

        /// <summary>Kept; focus is not held on a failed control.</summary>
        public bool RetainFocusOnError { get; set; }

        public NotificationSettings NotificationSettings { get; set; } = new NotificationSettings();
    }

    /// <summary>
    /// Checks that the required controls have a value: <see cref="Validate"/> raises ValidationError for
    /// each required control whose value is empty and shows an error icon beside it.
    /// </summary>
    public class UltraValidator : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationSettings> settings = new Dictionary<Control, ValidationSettings>();
        private readonly Dictionary<Image, Icon> icons = new Dictionary<Image, Icon>();
        private ErrorProvider errorProvider;

        public UltraValidator()
        {
        }

        public UltraValidator(IContainer container)
        {
            container?.Add(this);
        }

        public event ValidationErrorHandler ValidationError;

        /// <summary>Settings used where a control's own settings leave the image or text unset.</summary>
        public NotificationSettings NotificationSettings { get; } = new NotificationSettings();

        public ErrorIconAlignment ErrorImageAlignment { get; set; } = ErrorIconAlignment.MiddleRight;

        /// <summary>Icon of the message box that Validate shows when asked to.</summary>
        public MessageBoxIcon MessageBoxIcon { get; set; }

        public ValidationSettings GetValidationSettings(Control control)
        {
            if (!settings.TryGetValue(control, out ValidationSettings controlSettings))
            {
                controlSettings = new ValidationSettings();
                settings[control] = controlSettings;
            }
            return controlSettings;
        }

        public void SetValidationSettings(Control control, ValidationSettings validationSettings)
        {
            settings[control] = validationSettings;
        }

        /// <summary>
        /// Checks every required control the user can see (a hidden control holds no choice and is skipped);
        /// clears the error of a control that now has a value or is hidden.
        /// </summary>
        /// <param name="showErrorImage">When true, the error icon is shown beside each failed control.</param>
        /// <param name="showMessageBox">When true, a message box lists the errors found.</param>
        /// <returns>True when every checked control has a value.</returns>
        public bool Validate(bool showErrorImage, bool showMessageBox)
        {
            List<string> messages = new List<string>();
            foreach (KeyValuePair<Control, ValidationSettings> pair in settings.ToList())
            {
                Control control = pair.Key;
                ValidationSettings controlSettings = pair.Value;
                if (control.IsDisposed || !control.Visible || !controlSettings.IsRequired || !IsEmpty(control))
                {
                    errorProvider?.SetError(control, string.Empty);
                    continue;
                }

                string text = controlSettings.NotificationSettings.Text ?? NotificationSettings.Text ?? "A value is required.";
                if (showErrorImage)
                    ShowError(control, text, controlSettings.NotificationSettings.Image ?? NotificationSettings.Image);
                messages.Add(text);
                ValidationError?.Invoke(this, new ValidationErrorEventArgs(control));
            }
            if (showMessageBox && messages.Count > 0)
                MessageBox.Show(string.Join(Environment.NewLine, messages), NotificationSettings.Caption ?? string.Empty, MessageBoxButtons.OK, MessageBoxIcon);
            return messages.Count == 0;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>Removes the error icons shown. The validator keeps its settings and can validate again.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && errorProvider != null)
            {
                errorProvider.Clear();
                errorProvider.Dispose();
                errorProvider = null;
            }
            base.Dispose(disposing);
        }

        private static bool IsEmpty(Control control)
        {
            object value = control is UltraComboEditor combo ? combo.Value : control.Text;
            return value == null || value == DBNull.Value || (value is string text && text.Length == 0);
        }

        private void ShowError(Control control, string text, Image image)
        {
            if (errorProvider == null)
                errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
            Icon icon = IconOf(image);
            if (icon != null && errorProvider.Icon != icon)
                errorProvider.Icon = icon;
            errorProvider.SetIconAlignment(control, ErrorImageAlignment);
            errorProvider.SetError(control, text);
        }

        private Icon IconOf(Image image)
        {
            if (!(image is Bitmap bitmap))
                return null;
            if (!icons.TryGetValue(image, out Icon icon))
            {
                try
                {
                    icon = Icon.FromHandle(bitmap.GetHicon());
                }
                catch (Exception)
                {
                    icon = null; // The ErrorProvider's own icon is shown instead.
                }
                icons[image] = icon;
            }
            return icon;
        }
    }
}
