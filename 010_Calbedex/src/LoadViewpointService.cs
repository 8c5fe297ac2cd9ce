/*
 * Two plain data holders with paired get and set methods and no validation; fields start at their
 * default values. EnvironmentChangeArgs carries an environment with a message and details as event
 * arguments.
 */
using System;
using Environment = Calbedex.Plugins.Core.RPC.Environment;

public sealed class ChartLabel
{
    private string _caption;
    private string _name;
    private double _weight;
    private bool _enabled;
    private string _tag;
    /// <summary>
    /// Stored as given; nothing here checks or links it to the label's other fields.
    /// </summary>
    private OwnerRecord _owner;

    public string GetCaption() => _caption;
    public void SetCaption(string value) => _caption = value;

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public double GetWeight() => _weight;
    public void SetWeight(double value) => _weight = value;

    public bool IsEnabled() => _enabled;
    public void SetEnabled(bool value) => _enabled = value;

    public string GetTag() => _tag;
    public void SetTag(string value) => _tag = value;

    public OwnerRecord GetOwner() => _owner;
    public void SetOwner(OwnerRecord value) => _owner = value;
}

public sealed class EnvironmentChangeArgs : EventArgs
{
    /// <summary>
    /// Set through SetEnvironment only; null until that is called.
    /// </summary>
    private Environment _environment;
    private string _message;
    private string _details;

    public Environment GetEnvironment() => _environment;
    public void SetEnvironment(Environment value) => _environment = value;

    public string GetMessage() => _message;
    public void SetMessage(string value) => _message = value;

    public string GetDetails() => _details;
    public void SetDetails(string value) => _details = value;
}
