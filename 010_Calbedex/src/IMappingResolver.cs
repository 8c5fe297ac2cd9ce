/*
 * Resolves mappings for CAD export packages within an API context into one ExportResult.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal interface IMappingResolver {
    ExportResult ResolveMappings(ApiContext context, List<CadExportPackage> packages);
}
