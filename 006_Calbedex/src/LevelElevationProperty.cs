/*
 * Computes a text property naming the model level, with its elevation, that each drawing or view
 * belongs to. ApplyToFiles loads the current model's level mapping once. For each file it finds
 * the matching resolver: for drawings through the selected revision's drawing external id, for
 * views through the resolver's external asset id. It then matches that resolver to a level by
 * elevation, stores the result on the resolver as specificViewLevel, and writes the level text.
 * When the revision changes, ApplyUploadedLevel turns the chosen revision into a resolver Guid and
 * passes it to TryApplyValue. TrySetPropertyValue reads the specificViewLevel that ApplyToFiles
 * left on that resolver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class LevelElevationProperty : PropertyDefinitionBase
{
    /// <summary>
    /// A fresh random Guid per process, used as a sentinel meaning "default revision entry chosen".
    /// No resolver is expected to carry it, so TrySetPropertyValue can tell it apart and clear the
    /// text instead of looking up a resolver.
    /// </summary>
    private static readonly string emptyMarkerGuid = Guid.NewGuid().ToString();

    private readonly string propertyName;
    private readonly string warningText;
    private readonly string unmatchedText;

    /// <summary>
    /// The three display strings are looked up and translated once, when the instance is built, and
    /// reused for every file.
    /// </summary>
    public LevelElevationProperty()
    {
        propertyName = LocalizedStrings.Translate(StringTable.Get(-1973999880));
        warningText = LocalizedStrings.Translate(StringTable.Get(-1973960317));
        unmatchedText = LocalizedStrings.Translate(StringTable.Get(-1973999990));
    }

    public override string GetPropertyName()
    {
        return propertyName;
    }

    public override EntityId GetPropertyDefinitionId()
    {
        return EntityId.SpecificViewLevel;
    }

    public override List<AssetType> GetRequiredAssetTypes()
    {
        return new List<AssetType>
        {
            AssetType.Drawing,
            AssetType.View
        };
    }

    public override int GetDisplayOrder()
    {
        return 125;
    }

    public override int GetColumnWidth()
    {
        return 11;
    }

    public override PropertyTypeEnum GetPropertyType()
    {
        return PropertyTypeEnum.Text;
    }

    public override PluginWeb_Property CreateProperty()
    {
        return new PluginWeb_Property
        {
            PropertyName = GetPropertyName(),
            RequiredForAssetTypes = AssetCategoryConverter.ToIdList(GetRequiredAssetTypes()),
            PropertyDefinitionMasterID = GetPropertyDefinitionId(),
            PropertyType = GetPropertyType(),
            TextValue = null,
            DropdownValue = null,
            AdditionalText = null
        };
    }

    /// <summary>
    /// Per-file validation fails for every file, returning a fixed message.
    /// </summary>
    public override bool ValidateSingleFile(ProjectContext opHandler, PluginWeb_File file, out string errorMessage)
    {
        errorMessage = StringTable.Get(-1973999967);
        return false;
    }

    public override bool ShouldHideFile(List<PluginWeb_Folder> fullSelectedFolders, PluginWeb_File file)
    {
        return false;
    }

    public override bool IsApplicable(ProjectContext opHandler)
    {
        return true;
    }

    public override List<CustomPropertyId> GetCustomPropertyIds()
    {
        return new List<CustomPropertyId>
        {
            CustomPropertyId.ActiveViewPropertyId
        };
    }

    protected override void ApplyUploadedLevel(ProjectContext opHandler, PropertyDefinitionBase postprocessor, PluginWeb_File file, object newValue)
    {
        // Only a change of the view revision property affects the level; any other property change
        // is ignored.
        if (postprocessor.GetPropertyDefinitionId() != EntityId.ViewRevision) return;

        // The value stays empty when no revision has the selected id or the revision has no
        // drawing external id.
        string newLevelGuid = string.Empty;
        if (DropdownPropertyRule.HasDefaultKey(file))
        {
            newLevelGuid = emptyMarkerGuid;
        }
        else
        {
            string selectedId = DropdownPropertyRule.GetSelectedId(file);
            PropertyDefinition revision = opHandler.GetModelDataHandler().GetDrawingAsset(file.Guid)?.GetRevisions()?.Find(entry => entry.Guid == selectedId);
            if (revision != null)
            {
                newLevelGuid = revision.DrawingExternalId ?? string.Empty;
            }
        }

        string errorWhenNotFound = string.Empty;
        // A value that cannot be applied is logged with its error text rather than thrown, so the
        // remaining work continues.
        if (!TryApplyValue(opHandler, file, newLevelGuid, ref errorWhenNotFound))
        {
            Logger.GetInstance().Log(StringTable.Get(-1974000019) + errorWhenNotFound, null, false, true);
        }
    }

    public override void ApplyToFiles(ProjectContext opHandler, List<PluginWeb_File> selectedFiles)
    {
        // Get all the elevations in the model
        List<ViewLevel> levelsInModel = new List<ViewLevel>();
        List<ResponseLevelsElevationMapping> elevationMappingsInModel = new List<ResponseLevelsElevationMapping>();

        // Fetched once for the current model and revision, then shared by every file in the loop.
        LevelMapping levelMapping = opHandler.GetConnectionHandler().GetModelConnection().GetLevelMapping(opHandler.GetModelDataHandler().CurrentModel.ModelInternalId, opHandler.GetModelDataHandler().CurrentModel.GetRevisionId());
        if (levelMapping != null)
        {
            if (levelMapping.Levels != null)
            {
                // Levels without an elevation are dropped here, which lets GetViewLevel read
                // Elevation.Value without a null check.
                levelsInModel = levelMapping.Levels.Where(x => x.Elevation != null).ToList();
            }

            if (levelMapping.ElevationMappings != null)
            {
                elevationMappingsInModel = levelMapping.ElevationMappings;
            }
        }

        List<AResolver> allResolvers = opHandler.GetModelDataHandler().Resolvers;

        foreach (PluginWeb_File file in selectedFiles)
        {
            AResolver pairing = null;
            DrawingAsset drawingAsset = opHandler.GetModelDataHandler().GetDrawingAsset(file.Guid);
            if (file.FileAssetType == AssetType.Drawing)
            {
                pairing = GetDrawingPairing(drawingAsset, file, allResolvers);
            }

            if (file.FileAssetType == AssetType.View)
            {
                pairing = GetViewPairing(drawingAsset, allResolvers);
            }

            // Models and IFC files never get a pairing, because only the drawing and view branches
            // set one.
            if (file.FileAssetType == AssetType.Model || file.FileAssetType == AssetType.IFC) continue;

            if (pairing != null)
            {
                // Mark specific views that we have detected
                pairing.specificViewLevel = GetViewLevel(pairing, levelsInModel, elevationMappingsInModel);
                // Save information if it exists
                PluginWeb_Property specificViewLevel = GetPropertyFromFile(file);
                // Only files that already carry this property get a resolver update and new text.
                if (specificViewLevel != null)
                {
                    // Certainty is assumed first and cleared at the end of the fallback branch
                    // when no level matched.
                    pairing.SetWithCertainty(true);

                    if (pairing.specificViewLevel == null)
                    {
                        // No match found or no levels found to match with.
                        if (opHandler.GetModelDataHandler().Selection.GetFileIds().Contains(pairing.Guid))
                        {
                            pairing.SetFileInFilesToCreate(true);
                        }
                        else
                        {
                            pairing.SetFileInFilesToCreate(false);
                            pairing.SetAlreadyExists(true);
                            specificViewLevel.AdditionalText = warningText;
                        }

                        // The fallback level reuses the resolver's own name and elevation. Its
                        // external id is derived from the resolver Guid plus the model's default
                        // level postfix, and it is typed Invalid, so later code still has a level
                        // to read.
                        pairing.specificViewLevel = new ViewLevel
                        {
                            Name = pairing.Name,
                            ExternalID = TextUtility.GenerateFromExistingUID(pairing.Guid, opHandler.GetModelDataHandler().CurrentModel.DefaultLevelPostfix, null),
                            Elevation = pairing.Elevation,
                            DefaultDrawingExternalID = null,
                            DefaultDrawingName = null,
                            UserType = LevelUserTypeEnum.Invalid
                        };
                        pairing.SetWithCertainty(false);
                    }

                    // Already-existing resolvers show the unmatched text; all others show the
                    // formatted level name and elevation.
                    specificViewLevel.TextValue = pairing.HasAlreadyExists()
                        ? unmatchedText
                        : DropdownFactory.GetLevelTextFormat(pairing.specificViewLevel.Name, pairing.specificViewLevel.Elevation.Value);
                }
            }
        }
    }

    /// <summary>
    /// Works in two passes. First it takes the external id of the elevation mapping closest to the
    /// resolver's elevation, within 0.01. Then it walks the levels: a level with that external id
    /// wins at once; otherwise the closest level within 0.2 is kept. The id match replaces any
    /// closer elevation match found earlier. For example, with a resolver at 3.00, level A at 3.05
    /// and then level B at 3.10 with the mapped id, B is returned. Returns null when neither pass
    /// finds anything.
    /// </summary>
    private ViewLevel GetViewLevel(AResolver fileInModel, List<ViewLevel> levelsInModel, List<ResponseLevelsElevationMapping> elevationMappings)
    {
        // check if external ID is predefined in the returning body
        string externalIDStayWithElevation = string.Empty;

        // The threshold shrinks to each accepted gap, so a later mapping must be strictly closer
        // to replace it. On a tie, the first one stays. With a resolver at 3.000 and mappings at
        // 2.995 and 3.002, the second wins with a gap of 0.002.
        double gapForElevation = 0.01;
        foreach (ResponseLevelsElevationMapping elevationMapping in elevationMappings)
        {
            // Check if the levels' elevation is within a predetermined gap to ensure the same elevation
            if (Math.Abs(elevationMapping.Elevation - fileInModel.Elevation) >= gapForElevation) continue;

            gapForElevation = Math.Abs(elevationMapping.Elevation - fileInModel.Elevation);
            externalIDStayWithElevation = elevationMapping.ExternalID;
        }

        double gapToLevelInModel = 0.2;
        double elevation = fileInModel.Elevation;
        ViewLevel referenceLevel = null;

        foreach (ViewLevel levelInModel in levelsInModel)
        {
            // External ID is identical
            if (externalIDStayWithElevation == levelInModel.ExternalID)
            {
                referenceLevel = levelInModel;
                break;
            }

            // check if level is in gap and is the closest
            if (Math.Abs(levelInModel.Elevation.Value - elevation) >= gapToLevelInModel) continue;

            gapToLevelInModel = Math.Abs(levelInModel.Elevation.Value - elevation);
            referenceLevel = levelInModel;
        }

        return referenceLevel;
    }

    /// <summary>
    /// Expects the file to carry a view revision property with a selected entry. The resolver is
    /// the one whose Guid equals the chosen revision's drawing external id.
    /// </summary>
    private AResolver GetDrawingPairing(DrawingAsset drawingAsset, PluginWeb_File file, List<AResolver> allResolvers)
    {
        // Get the correct pairing to load data into external ID
        PluginWeb_Property revisionProperty = file.GetPropertyIfExists(EntityId.ViewRevision);
        string selectedOptionID = revisionProperty.DropdownValue.SelectedEntry.Id;

        PropertyDefinition revisionFound = drawingAsset.GetRevisions().Find(revision => revision.Guid == selectedOptionID);

        if (revisionFound != null && revisionFound.DrawingExternalId != null)
        {
            return allResolvers.Find(resolver => resolver.Guid == revisionFound.DrawingExternalId);
        }

        return null;
    }

    /// <summary>
    /// Expects a non-null drawing asset. It returns the first resolver whose external asset id
    /// equals that asset's Guid.
    /// </summary>
    private AResolver GetViewPairing(DrawingAsset drawingAsset, List<AResolver> allResolvers)
    {
        // get external ID
        return allResolvers.Find(resolver => resolver.GetExtAssetExternalID() == drawingAsset.Guid);
    }

    /// <summary>
    /// Accepts a resolver Guid or the sentinel. An empty value or an unknown Guid fails with an
    /// error text. The sentinel clears the text. An existing resolver gets the unmatched text; any
    /// other resolver gets its stored level's text, plus a warning if the match is uncertain.
    /// </summary>
    protected override bool TrySetPropertyValue(ProjectContext opHandler, PluginWeb_File file, PluginWeb_Property property, object optionValue, ref string fromFormatError)
    {
        string levelGuid = Convert.ToString(optionValue);
        if (string.IsNullOrEmpty(levelGuid))
        {
            fromFormatError = string.Format(StringTable.Get(-1973999679), optionValue);
            return false;
        }

        if (levelGuid == emptyMarkerGuid)
        {
            property.TextValue = string.Empty;
            property.AdditionalText = null;
            return true;
        }

        AResolver resolver = opHandler.GetModelDataHandler().Resolvers.Find(candidate => candidate.Guid == levelGuid);
        if (resolver == null)
        {
            fromFormatError = StringTable.Get(-1973999622) + levelGuid;
            return false;
        }

        // Clears any earlier warning, so only an uncertain resolver ends up with one.
        property.AdditionalText = null;
        if (resolver.HasAlreadyExists())
        {
            property.TextValue = unmatchedText;
            return true;
        }

        property.TextValue = DropdownFactory.GetLevelTextFormat(resolver.specificViewLevel.Name, resolver.specificViewLevel.Elevation.Value);
        if (resolver.IsUncertain())
        {
            property.AdditionalText = warningText;
        }

        return true;
    }

    /// <summary>
    /// Returns an empty string when the file has no such property.
    /// </summary>
    public override string GetPropertyText(PluginWeb_File file)
    {
        PluginWeb_Property property = GetPropertyFromFile(file);
        if (property != null)
        {
            return property.TextValue;
        }

        return string.Empty;
    }

    public override bool IsEnabledFor(ProjectContext opHandler, List<PluginWeb_File> selectedFiles)
    {
        return true;
    }
}
