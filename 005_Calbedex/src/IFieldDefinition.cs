/*
 * Field definition: label, child representations, field kind, required flag and selectable
 * key/value options.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

public interface IFieldDefinition : IServiceAccessor
{
    string GetLabel();

    List<RepresentationKind> GetChildren();

    FieldKind GetFieldKind();

    bool IsRequired();

    List<KeyValueStringString> GetOptions();
}
