/*
 * Enum of two build roles whose string form comes from the EnumMember values.
 */
using Newtonsoft.Json;
using System.Net.Http;

[global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal enum BuildRole
{

    /// <summary>
    /// When the enum is written as a string, these Value texts are used rather than the member
    /// names, so renaming a member keeps its string only if Value is left as it is.
    /// </summary>
    [global::System.Runtime.Serialization.EnumMember(Value = "Build_Admin")]
    Build_Admin = 0,

    [global::System.Runtime.Serialization.EnumMember(Value = "Build_Service")]
    Build_Service = 1,

}
