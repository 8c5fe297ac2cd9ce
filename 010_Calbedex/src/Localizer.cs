/*
 * Finds, validates and registers a building model for the current upload job, generates script
 * text from element configurations, and defines a polygon geometry for JSON output. TryImport
 * drives the importer: GetBuilding picks one model record, IsValidBuilding checks it, and
 * UploadBuilding adds it to the item resolver under a range key. Every failure is caught inside
 * TryImport, which marks the log sink as danger and returns false. EntityCodeGenerator fills in
 * the prologue and body that ScriptBuilder asks for, with one entry per element configuration that
 * has no description. PolygonGeometry holds nested coordinate lists that Json.NET writes under
 * "coordinates".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;


/// <summary>
/// Subclasses supply only GetSessionInfo; importing, validating and uploading all run through the
/// shared members here.
/// </summary>
internal abstract class BuildingImporter<T> : ISessionProvider
    {
        private readonly IExportSession service;
        private readonly ItemResolver rpcService;

        /// <summary>
        /// Set once in the constructor from the tool state's source list.
        /// </summary>
        private List<BimFileSource> modelMap;

        public abstract Command GetSessionInfo();

        protected BuildingImporter(IExportSession service, ItemResolver rpcService)
        {
            this.service = service;
            this.rpcService = rpcService;
            // The service must be non-null, because the constructor calls it right away to read
            // the tool state.
            this.modelMap = this.service.GetToolState().GetSources();
        }

        /// <summary>
        /// The key's range runs from the building's base id to its own id. Its timestamp is set to
        /// zero and its label to empty, and the building name is stored as the item's value.
        /// </summary>
        public void UploadBuilding(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building building)
        {
            RangeOptions modelKey = new RangeOptions
            {
                MinValue = (long)building.BuildingBaseId,
                MaxValue = (long)building.BuildingId
            };
            modelKey.SetTimestamp(0L);
            modelKey.SetLabel(string.Empty);
            this.rpcService.AddItem(modelKey, building.Name);
        }

        /// <summary>
        /// Returns true only when a building was found and passed validation. A missing building
        /// returns false without logging. The three specific catch blocks come before the general
        /// one, since C# rejects a derived exception caught after its base. Each block sets the
        /// danger status and logs a fatal message of its own.
        /// </summary>
        public bool TryImport()
        {
            try
            {
                Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building building = GetBuilding();
                if (building == null)
                {
                    return false;
                }
                // Uploads only a valid building. The validity flag is returned in both cases, so
                // false means either no building or a rejected one.
                bool isValid = this.IsValidBuilding(building);
                if (isValid)
                {
                    this.UploadBuilding(building);
                }
                return isValid;
            }
            catch (ImportErrors.ImportException ex)
            {
                this.service.GetLogSink().UpdateStatus(LogSink.FileItem.danger);
                Logger.LogFatal(StringResolver.ResolveString(194168018), ex);
                return false;
            }
            catch (ImportErrors.LookupException ex)
            {
                this.service.GetLogSink().UpdateStatus(LogSink.FileItem.danger);
                Logger.LogFatal(StringResolver.ResolveString(194167951), ex);
                return false;
            }
            catch (ImportErrors.ServiceException ex)
            {
                this.service.GetLogSink().UpdateStatus(LogSink.FileItem.danger);
                Logger.LogFatal(StringResolver.ResolveString(194167887), ex);
                return false;
            }
            catch (Exception ex)
            {
                this.service.GetLogSink().UpdateStatus(LogSink.FileItem.danger);
                Logger.LogFatal(StringResolver.ResolveString(194167816), ex);
                return false;  
            }
        }

        private Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building GetBuilding()
        {
            IProjectApi modelProvider = this.service.GetAdapter().GetClient().GetProjectApi();
            UploadJob job = this.service.GetSettings();
            // When the settings are null, the job id falls back to 0 and is still passed to the
            // project API.
            long resultId = job?.Id ?? 0L;
            // Settings are read a second time, only for the debug message.
            UploadJob currentJob = this.service.GetSettings();

            Logger.LogDebug(StringResolver.ResolveString(194168775) + currentJob?.Name + StringResolver.ResolveString(194123022), null);

            List<BimFileSource> sources = this.service.GetToolState().GetSources();
            // Takes the GUID of the first source only, and gets null when the source list is
            // empty.
            string buildingGuid = sources.FirstOrDefault()?.Guid;
            List<ModelRecord2> models = modelProvider.GetItems(resultId);

            // A null or empty model list means there is nothing to import, and TryImport returns
            // false.
            if (models == null || models.Count <= 0)
            {
                return null;
            }
            
            Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building building;
            // A single model is used as it is, without checking the GUID. With several models the
            // lookup is narrowed by the source GUID and must return exactly one record. For
            // example, 3 models with 2 GUID matches give null. If FindItems returns null, reading
            // Count throws, and TryImport's general catch turns that into false.
            if (models.Count == 1)
            {
                building = Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building.From(models[0]);
            }
            else
            {
                List<ModelRecord2> file = modelProvider.FindItems(resultId, buildingGuid);
                building = file.Count == 1 ? Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building.From(file.First()) : null;
            }

            return building;
        }

        public bool IsValidBuilding(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Building building)
        {
            // A new validator is made for each call and run with the default message arguments.
            // Only its IsValid flag is kept.
            BuildingValidator validator = new BuildingValidator();
            return validator.ValidateFor(building, MessageArgs.Default).IsValid;
        }
    }

internal sealed class EntityCodeGenerator : ScriptBuilder
    {
        /// <summary>
        /// Always writes three fixed lines. The import section is added only when includeHeader is
        /// true. Its namespace lines are written only when at least one import is collected, and
        /// the section ends with a blank line.
        /// </summary>
        protected override StringBuilder BuildPrologue(bool includeHeader)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(StringResolver.ResolveString(194220831));
            builder.AppendLine(StringResolver.ResolveString(194216156));
            builder.AppendLine(StringResolver.ResolveString(194216172));
            if (includeHeader)
            {
                ScriptBuilder.Imports imports = CollectImports();
                builder.AppendLine(StringResolver.ResolveString(194223386));

                if (imports.Namespaces.Any())
                {
                    builder.AppendLine(StringResolver.ResolveString(194223334));
                
                    foreach (string item in imports.Namespaces)
                    {
                        builder.AppendLine(item);
                    }  
                }
                builder.AppendLine();
            }
            return builder;
        }

        /// <summary>
        /// Writes, in order: a blank line, a fixed line, the header formatted with the resolver's
        /// name and an opening brace, and an optional description block set off by blank lines.
        /// Then come the entries and a closing line formatted with a closing brace.
        /// </summary>
        protected override StringBuilder BuildBody()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine();
            builder.AppendLine(StringResolver.ResolveString(194216114));
            builder.AppendLine(string.Format(StringResolver.ResolveString(194216004), GetResolver().GetName(), '{'));
            if (!string.IsNullOrEmpty(GetResolver().Description))
            {
                builder.AppendLine();
                builder.AppendLine(StringResolver.ResolveString(194215944) + GetResolver().Description + StringResolver.ResolveString(194224090));
                builder.AppendLine();
            }
            // Each entry already ends with a newline, so AppendLine leaves a blank line after
            // every entry.
            foreach (string line in BuildEntries())
            {
                builder.AppendLine(line);
            }
            builder.AppendLine(string.Format(StringResolver.ResolveString(194175717), '}'));
            builder.AppendLine();
            return builder;
        }

        /// <summary>
        /// Reads the inherited types collection. A configuration with a non-empty description is
        /// skipped, so only configurations without a description produce output.
        /// </summary>
        private IEnumerable<string> BuildEntries()
        {
            List<string> source = new List<string>();
            foreach (ElementConfig config in this.types)
            {
                if (!string.IsNullOrEmpty(config.Description))
                {
                    continue;
                }
                StringBuilder builder = new StringBuilder();

                builder.AppendLine(StringResolver.ResolveString(194222472));
                builder.AppendLine(StringResolver.ResolveString(194222467) + config.Name);
                // Adds one extra line when the owning type is a collection.
                if (ReflectionHelper.IsCollection(config.Owner.GetRuntimeType()))
                {
                    builder.AppendLine(StringResolver.ResolveString(194222518));
                }
                // Adds a single line when any property's value type is a collection, no matter how
                // many are.
                if (config.Items.Any(item => ReflectionHelper.IsCollection(item.ValueType.GetRuntimeType())))
                {
                    builder.AppendLine(StringResolver.ResolveString(194222393));
                }
                builder.AppendLine(StringResolver.ResolveString(194222268));
                string name = ReflectionHelper.ToIdentifier(config.Name, false);
                // Each member is the property name turned into an identifier, a separator, and the
                // display name of its value type. The members are then joined into one string.
                string members = string.Join(StringResolver.ResolveString(194129394), from EntityProperty item in config.Items
                              select ReflectionHelper.ToIdentifier(item.PropertyName, false) + StringResolver.ResolveString(194122593) + ReflectionHelper.GetTypeInfo(item.ValueType, MemberKinds.None).GetDisplayName());
                // A required configuration closes the line directly. Otherwise the owner type's
                // nullable display name is added before the closing text.
                if (config.IsRequired)
                {
                    builder.AppendLine(StringResolver.ResolveString(194215973) + name + StringResolver.ResolveString(194152007) + members + StringResolver.ResolveString(194216909));
                } else
                {
                    builder.AppendLine(StringResolver.ResolveString(194215973) + name + StringResolver.ResolveString(194152007) + members + StringResolver.ResolveString(194216956) + ReflectionHelper.GetTypeInfo(config.Owner.GetRuntimeType(), MemberKinds.Nullable).GetDisplayName() + StringResolver.ResolveString(194216942));
                }
                source.Add(builder.ToString());
            }
            return source;
        }
    }




/// <summary>
/// Sets its geometry type in the constructor. Json.NET writes the coordinates as three levels of
/// nested arrays of numbers.
/// </summary>
internal sealed class PolygonGeometry : GeometryBase
{
    private List<List<double[]>> coordinates;

    public PolygonGeometry(List<List<double[]>> coordinates)
    {
        GeometryType = StringResolver.ResolveString(194207538);
        // Stored through the property setter with no null or shape checks.
        this.Coordinates = coordinates;
    }

    [JsonProperty("coordinates")]
    public List<List<double[]>> Coordinates
    {
        get { return this.coordinates; }
        set { this.coordinates = value; }
    }
}

