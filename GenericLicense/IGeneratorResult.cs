namespace GenericLicense
{
    /// <summary>
    /// The result of a generation
    /// </summary>
    public interface IGeneratorResult
    {
        SerialNumber SerialNumber { get; }
        bool Success { get; }
        IKeyData KeyData { get; }
    }

    public interface IGeneratorResult<T> : IGeneratorResult where T : IKeyData
    {
        new T KeyData { get; }
    }
}
