// Stand-in for DevComponents DotNetBar: SuperValidator with required-field and custom validators,
// reporting failures on an ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public class ValidateValueEventArgs : EventArgs
    {
        public ValidateValueEventArgs(Control controlToValidate)
        {
            ControlToValidate = controlToValidate;
        }

        public Control ControlToValidate { get; }
        public bool IsValid { get; set; }
    }

    public delegate void ValidateValueEventHandler(object sender, ValidateValueEventArgs e);

    /// <summary>Base of the validators.</summary>
    public abstract class ValidatorBase : Component
    {
        public string ErrorMessage { get; set; } = "";
        public eHighlightColor HighlightColor { get; set; }
        public string OptionalValidationGroup { get; set; } = "";

        internal abstract bool Validate(SuperValidator owner, Control control);
    }

    /// <summary>Valid when the control's text is not empty.</summary>
    public class RequiredFieldValidator : ValidatorBase
    {
        public RequiredFieldValidator(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        internal override bool Validate(SuperValidator owner, Control control)
        {
            return !string.IsNullOrWhiteSpace(control.Text);
        }
    }

    /// <summary>Valid when the SuperValidator's CustomValidatorValidateValue handler says so.</summary>
    public class CustomValidator : ValidatorBase
    {
        internal override bool Validate(SuperValidator owner, Control control)
        {
            var e = new ValidateValueEventArgs(control);
            owner.OnCustomValidatorValidateValue(e);
            return e.IsValid;
        }
    }

    /// <summary>Highlights controls that failed; a look only.</summary>
    public class Highlighter : Component
    {
        /// <summary>
        /// This Highlighter draws nothing, and SuperValidator.Validate never uses it or a
        /// validator's HighlightColor. It only sets ErrorProvider messages, whereas the library's
        /// Highlighter marks failed controls with that colour.
        /// </summary>
        public Control ContainerControl { get; set; }
        public string LicenseKey { get; set; }
    }

    /// <summary>Checks the controls registered with SetValidator1.</summary>
    public class SuperValidator : Component
    {
        private readonly List<KeyValuePair<Control, ValidatorBase>> _validators = new List<KeyValuePair<Control, ValidatorBase>>();

        public event ValidateValueEventHandler CustomValidatorValidateValue;

        public Control ContainerControl { get; set; }
        public ErrorProvider ErrorProvider { get; set; }
        public Highlighter Highlighter { get; set; }
        public string LicenseKey { get; set; }

        public void SetValidator1(Control control, ValidatorBase validator)
        {
            _validators.RemoveAll(p => p.Key == control);
            if (validator != null) _validators.Add(new KeyValuePair<Control, ValidatorBase>(control, validator));
        }

        /// <summary>Runs every validator; marks failures on the ErrorProvider. True when all pass.</summary>
        public bool Validate()
        {
            bool valid = true;
            foreach (var pair in _validators)
            {
                bool ok = pair.Value.Validate(this, pair.Key);
                ErrorProvider?.SetError(pair.Key, ok ? "" : pair.Value.ErrorMessage);
                valid &= ok;
            }
            return valid;
        }

        internal void OnCustomValidatorValidateValue(ValidateValueEventArgs e)
        {
            CustomValidatorValidateValue?.Invoke(this, e);
        }
    }
}
