/// <summary>
/// Identified property record with a name, an optional date and a key/value.
/// </summary>
public interface IPropertyRecord : IIdentified
{
    string GetName();

    System.Nullable<System.DateTime> GetDate();

    Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString GetValue();
}
