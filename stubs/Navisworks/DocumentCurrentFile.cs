// Stand-in for the Navisworks host API (Autodesk.Navisworks.Api), written for this project:
// the name of the file open in the document, as 009 NavisworksVersionInfo reads it.
namespace Autodesk.Navisworks.Api
{
    public partial class Document
    {
        public string CurrentFileName => FileName;
    }
}
