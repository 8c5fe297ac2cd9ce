/*
 * Carries a building record for the upload client. From creates one from a ProjectInfo2 by copying
 * that object's accessor results into the matching properties, such as its revision into MasterId
 * and its title into Location. From leaves BimBuilding unassigned.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_FMBuilding
{
    private int _masterId;
    private EntityId? _bimBuildingBaseId;
    private string _name = null!;
    private string _location = null!;
    private string _estate = null!;
    private string _address = null!;

    /// <summary>
    /// The null! initialiser only silences nullability warnings, so this reads null until a caller
    /// sets BimBuilding.
    /// </summary>
    private PluginWeb_Building _bimBuilding = null!;

    public int MasterId
    {
        get => _masterId;
        set => _masterId = value;
    }

    public EntityId? BimBuildingBaseId
    {
        get => _bimBuildingBaseId;
        set => _bimBuildingBaseId = value;
    }

    public string Name
    {
        get => _name;
        set => _name = value;
    }

    public string Location
    {
        get => _location;
        set => _location = value;
    }

    public string Estate
    {
        get => _estate;
        set => _estate = value;
    }

    public string Address
    {
        get => _address;
        set => _address = value;
    }

    public PluginWeb_Building BimBuilding
    {
        get => _bimBuilding;
        set => _bimBuilding = value;
    }

    #region Conversions

    public static PluginWeb_FMBuilding From(ProjectInfo2 fmBuilding)
    {
        PluginWeb_FMBuilding mappingBuilding = new() { MasterId = fmBuilding.GetRevision() };

        // If GetSize yields no value, GetValueOrDefault supplies the default instead, so From
        // never leaves BimBuildingBaseId null.
        mappingBuilding.BimBuildingBaseId = (EntityId)fmBuilding.GetSize().GetValueOrDefault();
        mappingBuilding.Name = fmBuilding.Name;
        mappingBuilding.Location = fmBuilding.GetTitle();
        mappingBuilding.Estate = fmBuilding.GetDescription();
        mappingBuilding.Address = fmBuilding.GetCategory();

        return mappingBuilding;
    }

    #endregion Conversions
}
