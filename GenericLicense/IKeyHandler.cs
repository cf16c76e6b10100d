namespace GenericLicense
{
    /// <summary>
    /// Creates the generator and the parser of the activation numbers of a program
    /// </summary>
    public interface IKeyHandler
    {
        IKeyGenerator CreateGenerator();
        IKeyParser CreateParser();
    }

    public interface IKeyHandler<T> : IKeyHandler where T : IKeyData
    {
        new IKeyGenerator<T> CreateGenerator();
        new IKeyParser<T> CreateParser();
    }
}
