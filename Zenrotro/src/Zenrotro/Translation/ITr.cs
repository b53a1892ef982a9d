/*
 * Translates a source string within a named unit and returns a string.
 */
namespace Zenrotro.Translation
{
    public interface ITr
    {
        string Tr(string unit, string source);
    }
}
