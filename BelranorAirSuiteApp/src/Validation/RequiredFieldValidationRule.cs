/*
 * WPF validation rule that fails with a fixed message for a null, empty or whitespace string, or
 * the literal "None".
 */
using System.Globalization;
using System.Windows.Controls;

namespace Belranor.AirSuite.App.Validation
{
    public class RequiredFieldValidationRule: ValidationRule
    {
        public RequiredFieldValidationRule() : base()
        {
        }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Equals is ordinal and case-sensitive, so "none" passes.
            if (!string.IsNullOrWhiteSpace((string)value) 
                && !((string)value).Equals("None"))
            {
                return new ValidationResult(true, null);
            }
            return new ValidationResult(false, "This field is required.");
        }
    }
}
