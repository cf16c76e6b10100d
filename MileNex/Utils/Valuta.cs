/*
 * Declares an empty class with only a public parameterless constructor.
 */
namespace MileNex.Utils
{
    public class Valuta
    {
        public Valuta()
        {
        }
    }
}
