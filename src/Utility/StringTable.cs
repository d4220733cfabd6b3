// The code's own strings are hidden behind ak(id). This table holds none of them and decodes
// nothing: ak returns the id's own text, and the instrument model names its objects by that text.
namespace Utility
{
    public static class StringTable
    {
        public static string ak(int id)
        {
            return id.ToString();
        }
    }
}
