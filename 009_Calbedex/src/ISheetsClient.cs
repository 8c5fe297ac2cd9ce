using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface ISheetsClient
{
    ICollection<SheetDto> GetSheets(string projectId, int? offset, int? limit);
    Task<ICollection<SheetDto>> GetSheetsAsync(string projectId, int? offset, int? limit, CancellationToken cancellationToken);
    ICollection<SheetDto> PostSheets(string projectId, IEnumerable<SheetDto> sheets, bool? overwrite);
    Task<ICollection<SheetDto>> PostSheetsAsync(string projectId, IEnumerable<SheetDto> sheets, bool? overwrite, CancellationToken cancellationToken);
    ICollection<SheetDto> DeleteSheets(string projectId, IEnumerable<string> sheetIds);
    Task<ICollection<SheetDto>> DeleteSheetsAsync(string projectId, IEnumerable<string> sheetIds, CancellationToken cancellationToken);
    FileResult GetSheet(string sheetId);
    Task<FileResult> GetSheetAsync(string sheetId, CancellationToken cancellationToken);
}
