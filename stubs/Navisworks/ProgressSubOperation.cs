// Stand-in for the host's progress sub-operations (Autodesk.Navisworks.Api), written for this project:
// the open sub-operation's message is kept; ending it clears it.
namespace Autodesk.Navisworks.Api
{
    public partial class Progress
    {
        public string SubOperation { get; private set; }

        public void BeginSubOperation(double fraction, string message) { SubOperation = message; }

        public void EndSubOperation(bool completed) { SubOperation = null; }
    }
}
