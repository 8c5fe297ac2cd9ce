/*
 * Groups a name, a status value, a free-text detail and an integer rights identifier for one
 * building, each held in its own field and exposed unchanged through a getter and setter.
 */
namespace Calbedex.Plugins.Core.RPC;

public class BuildingStatus
{
    /// <summary>
    /// When unset, this holds the enum's zero value and SiteRightsID holds 0.
    /// </summary>
    private BuildingStatusEnum _status;
    private int _siteRightsId;
    private string _name;
    private string _statusDetail;

    public string Name
    {
        get
        {
            var r = _name;
            return r;
        }
        set => _name = value;
    }

    public BuildingStatusEnum Status
    {
        get
        {
            var r = _status;
            return r;
        }
        set => _status = value;
    }

    public string StatusDetail
    {
        get
        {
            var r = _statusDetail;
            return r;
        }
        set => _statusDetail = value;
    }

    public int SiteRightsID
    {
        get
        {
            var r = _siteRightsId;
            return r;
        }
        set => _siteRightsId = value;
    }
}
