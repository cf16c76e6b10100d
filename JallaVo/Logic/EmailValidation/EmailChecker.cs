using System.Text.RegularExpressions;

namespace JallaVo.Logic.EmailValidation
{
    /// <summary>
    /// Checks e-mail addresses; ValidateEMail keeps its result in Validated.
    /// </summary>
    public class EmailChecker
    {
        private static readonly Regex EmailRegex = new Regex(
            @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$",
            RegexOptions.Compiled);

        public EmailChecker()
            : this(EMailValidationType.RegulareExpression)
        {
        }

        public EmailChecker(EMailValidationType validationType)
        {
            ValidationType = validationType;
        }

        public EMailValidationType ValidationType { get; set; }

        /// <summary>
        /// Result of the last ValidateEMail.
        /// </summary>
        public bool Validated { get; private set; }

        public void ValidateEMail(string email)
        {
            Validated = IsValid(email);
        }

        public bool IsValid(string email)
        {
            // A null or empty address is invalid. Surrounding whitespace is trimmed before
            // matching.
            return !string.IsNullOrEmpty(email) && EmailRegex.IsMatch(email.Trim());
        }
    }
}
