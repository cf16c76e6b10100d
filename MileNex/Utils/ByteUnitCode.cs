/*
 * Lists byte units from B as 0 up to GB as 3.
 */
namespace MileNex.Utils
{
    public enum ByteUnitCode
    {
        B,
        KB,
        MB,
        GB
    }

}
