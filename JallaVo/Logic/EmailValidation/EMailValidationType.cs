namespace JallaVo.Logic.EmailValidation
{
    /// <summary>
    /// How an e-mail address is checked.
    /// </summary>
    public enum EMailValidationType
    {
        /// <summary>
        /// Only the form of the address is checked
        /// </summary>
        RegulareExpression,
    }
}
