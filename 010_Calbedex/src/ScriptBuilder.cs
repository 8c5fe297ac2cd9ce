/*
 * Builds script text: a subclass supplies a prologue and a body, and Generate joins them in that
 * order into a GeneratedResult tagged with the replacement map's selected key. CollectImports
 * gathers one field descriptor per distinct value type, then turns each field and property name of
 * those types into a formatted entry using the ReplacementMap. It throws InvalidCastException for
 * the DateTime type listed in unsupportedTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

internal abstract class ScriptBuilder
{
    protected readonly List<ElementConfig> types;

    protected readonly List<EntityProperty> members;

    private readonly ReplacementMap replacementMap;

    protected abstract StringBuilder BuildPrologue(bool isDynamic);

    protected abstract StringBuilder BuildBody();

    private readonly HashSet<string> unsupportedTypes = new HashSet<string> { "global::System.DateTime" };

    public ScriptBuilder(ReplacementMap schema, List<ElementConfig> tableSchemas, List<EntityProperty> columns)
    {
        replacementMap = schema;
        types = tableSchemas;
        members = columns;
    }

    public ReplacementMap GetResolver()
    {
        return replacementMap;
    }

    public GeneratedResult Generate(bool isDynamic)
    {
        StringBuilder stringBuilder = BuildPrologue(isDynamic);
        StringBuilder stringBuilder2 = BuildBody();
        StringBuilder holeSource = new StringBuilder();
        holeSource.Append(stringBuilder);
        holeSource.Append(stringBuilder2);
        return new GeneratedResult(GetResolver().GetSelectedKey(), holeSource.ToString(), string.Empty);
    }

    protected Imports CollectImports()
    {
        Imports imports = new Imports();
        imports.Entries = new List<string>();
        // Shared across all types, so a member name already added for one type is skipped for
        // every later type, even if that type differs.
        HashSet<string> processed = new HashSet<string>();
        foreach (FieldDescriptor item in CollectFieldDescriptors())
        {
            if (item.GetValueType() == typeof(EntityId) || item.GetValueType() == typeof(long))
            {
                continue;
            }
            // For dictionary fields the members come from the dictionary's value type, not from
            // the dictionary type itself.
            Type type = (item.IsDictionary ? TypeHelper.GetDictionaryValueType(item.GetValueType()) : item.GetValueType());
            foreach (string item2 in ReflectionHelper.GetMembers(type, MemberKinds.Fields | MemberKinds.Properties).GetNames()
                         .Where((string q) => q != "" && q != StringResolver.ResolveString(194220194))
                         .ToList())
            {
                AddImport(processed, item2, type, imports.Entries);
            }
        }

        return imports;
    }

    private void EnsureSupportedType(string typeName)
    {
        // Everything from the first '[' on is cut, so 'global::System.DateTime[]' becomes
        // 'global::System.DateTime' and is rejected like the plain type.
        int num = typeName.IndexOf("[");
        string text = ((num == -1) ? typeName : typeName.Substring(0, num));
        if (unsupportedTypes.Contains(text))
        {
            throw new InvalidCastException("The '" + text + "' data type cannot be handled to Com interop.");
        }
    }

    private void AddImport(HashSet<string> processed, string functionCall, Type dataType, List<string> hintValues)
    {
        if (processed.Contains(functionCall))
        {
            return;
        }
        // The name is recorded before the ignore check, so ignored names are not looked at again
        // either.
        processed.Add(functionCall);
        if (!ReflectionHelper.IsIgnored(functionCall))
        {
            // The check is on the type whose members are listed, not on the member's own type; a
            // throw here ends the whole CollectImports call.
            EnsureSupportedType("global::" + dataType.FullName);
            string text = ReflectionHelper.GetTypeName(dataType);
            string text2 = "\"";
            // The opening-marker prefix is added only when the raw type name holds none of the
            // resolver's keys; replacements are applied after that test.
            if (!GetResolver().ContainsAnyKey(text))
            {
                text2 = text2 + "[" + GetResolver().GetOpeningMarker() + "].";
            }

            text = GetResolver().ApplyReplacements(text);
            text2 = text2 + text + "].";
            text2 = text2 + ReflectionHelper.FormatMemberName(functionCall, false) + "\"";
            // The braces are passed as format arguments so they appear literally, e.g. member Id
            // gives ' {Id}' followed by the quoted path.
            hintValues.Add(string.Format("' {0}{1}{2}{3}'", '{', functionCall, '}', text2));
        }
    }

    /// <summary>
    /// Keyed by the value type's full name, so the first descriptor seen for a type wins: loose
    /// properties first, then each config's items, then its owner when the owner has a value type.
    /// </summary>
    private List<FieldDescriptor> CollectFieldDescriptors()
    {
        Dictionary<string, FieldDescriptor> dictionary = new Dictionary<string, FieldDescriptor>();
        foreach (EntityProperty property in members)
        {
            if (!dictionary.ContainsKey(property.Field.GetValueType().FullName))
            {
                dictionary.Add(property.Field.GetValueType().FullName, property.Field);
            }
        }

        foreach (ElementConfig item in types)
        {
            foreach (EntityProperty item2 in item.Items)
            {
                if (!dictionary.ContainsKey(item2.Field.GetValueType().FullName))
                {
                    dictionary.Add(item2.Field.GetValueType().FullName, item2.Field);
                }
            }

            if (item.Owner.GetValueType() != null && !dictionary.ContainsKey(item.Owner.GetValueType().FullName))
            {
                dictionary.Add(item.Owner.GetValueType().FullName, item.Owner);
            }
        }

        return dictionary.Values.ToList();
    }

    public sealed class Imports
    {
        public List<string> Entries = new List<string>();
    }
}
