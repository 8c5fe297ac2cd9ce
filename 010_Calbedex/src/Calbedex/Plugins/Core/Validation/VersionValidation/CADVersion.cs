/*
 * Describes one CAD program version as values fixed in the constructor: program type, name, major
 * and build version, language, and extra key-value pairs for a logging header.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

#nullable disable
namespace Calbedex.Plugins.Core.Validation.VersionValidation;

public class CADVersion
{
  private readonly CadProgram _programType;
  private readonly string _name;
  private readonly string _majorVersion;
  private readonly string _buildVersion;
  private readonly string _language;
  private readonly Dictionary<string, string> _additionalLoggingHeaderInfo;

  /// <summary>
  /// buildVersion and language default to empty strings, not null. majorVersion is stored exactly
  /// as given, without parsing.
  /// </summary>
  public CADVersion(
    CadProgram programType,
    string name,
    string majorVersion,
    string buildVersion = "",
    string language = "",
    Dictionary<string, string> additionalLoggingHeaderInfo = null)
  {
    this._programType = programType;
    this._majorVersion = majorVersion;
    this._name = name;
    this._buildVersion = buildVersion;
    this._language = language;
    // A null argument is replaced with an empty dictionary, so AdditionalLoggingHeaderInfo is
    // never null. A dictionary that is passed in is kept by reference, so entries added through
    // the getter or by the caller are shared.
    this._additionalLoggingHeaderInfo = additionalLoggingHeaderInfo ?? new Dictionary<string, string>();
  }

  public CadProgram ProgramType => this._programType;

  public string Name => this._name;

  public string MajorVersion => this._majorVersion;

  public string BuildVersion => this._buildVersion;

  public string Language => this._language;

  public Dictionary<string, string> AdditionalLoggingHeaderInfo => this._additionalLoggingHeaderInfo;
}
