namespace GenericLicense
{
    /// <summary>
    /// Program settings used by a TemporaryActivationHandler
    /// </summary>
    public interface ITempActivationSettings
    {
        /// <summary>
        /// true: when the activation can't be saved for the whole machine, it is saved for the user
        /// </summary>
        bool AllowLocalSaveOnGlobalSaveError { get; }
        /// <summary>
        /// true: the activation is loaded and saved for the whole machine first
        /// </summary>
        bool PrefereGlobalActivationKey { get; }
    }
}
