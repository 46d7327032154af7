// Stand-in for the client's hidden string table. The client looks its own strings up by number;
// they are not decoded here, so every key reads as an empty string.
namespace StringTable
{
    public static class ResourceKeyLookup
    {
        public static string GetString(int key)
        {
            return "";
        }
    }
}
