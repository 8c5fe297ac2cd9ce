/*
 * Carries an external identifier for a building model together with a flag and two strings of
 * message text, as four values that are set independently with no validation or derived state.
 */
namespace Calbedex.Plugins.Core.RPC;

public class BuildingModelSelection
{
    private string _buildingModelExternalId;
    /// <summary>
    /// Defaults to false; the message and title strings start as null until set, and nothing here
    /// ties them to this flag.
    /// </summary>
    private bool _showMsgBox;
    private string _displayMessage;
    private string _title;

    public string BuildingModelExternalId
    {
        get
        {
            var r = _buildingModelExternalId;
            return r;
        }
        set => _buildingModelExternalId = value;
    }

    public bool ShowMsgBox
    {
        get
        {
            var r = _showMsgBox;
            return r;
        }
        set => _showMsgBox = value;
    }

    public string DisplayMessage
    {
        get
        {
            var r = _displayMessage;
            return r;
        }
        set => _displayMessage = value;
    }

    public string Title
    {
        get
        {
            var r = _title;
            return r;
        }
        set => _title = value;
    }
}
