/*
 * Declares an empty public class in the project's namespace.
 */
namespace TcpBaseOCXClient
{
    public class PlaceholderClass
    {
    }
}
