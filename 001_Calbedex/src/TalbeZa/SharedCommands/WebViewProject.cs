/*
 * Project entry for a web view: a name, an ID, a photo URL, and flags for FreeBIM and for
 * favorites.
 */
namespace TalbeZa.SharedCommands
{
    public class WebViewProject
    {
        public string Name;

        public bool HasFreeBIM;

        public bool IsFavorited;

        public int ID;

        public string PhotoURL;
    }
}
