namespace GenericLicense
{
    /// <summary>
    /// Makes an activation number from its key data
    /// </summary>
    public interface IKeyGenerator
    {
        IKeyData KeyData { get; }
        IGeneratorResult Generate();
    }

    public interface IKeyGenerator<T> : IKeyGenerator where T : IKeyData
    {
        new T KeyData { get; }
        new GeneratorResult<T> Generate();
    }
}
