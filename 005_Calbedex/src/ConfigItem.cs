/*
 * Keeps a code and title and stamps both onto each rule item it creates, at the current Level.
 */
using System;

internal sealed class ConfigItem : ValidationRule2 {
    protected string Code;
    protected string Title;
    protected int Level = 1;

    public ConfigItem( string code, string title, string name ) : base( name, false ) {
        Code = code;
        Title = title;
    }

    /// <summary>
    /// Code goes under the first attribute key and Title under the second.
    /// </summary>
    protected ConnectionErrors.RuleItem CreateItem( string a ) {
        var item = new ConnectionErrors.RuleItem( a, Level, 1 );

        string v = "kategori";

        item.SetAttribute( v, Code );

        String id = "guid";
        item.SetAttribute( id, Title );

        return item;
    }
}
