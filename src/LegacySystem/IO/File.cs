/*
 * Declares an empty File class in the LegacySystem.IO namespace.
 */
namespace LegacySystem.IO
{
public class File
{
}
}
