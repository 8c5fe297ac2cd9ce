/*
 * Client contract for RecordDto records: list them with optional archived ones, create, get by id,
 * update, delete and fetch a default, each in a blocking and a cancellable Task form.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[global::System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IRecordClient
{
    /// <summary>
    /// includeArchived is nullable, so callers may pass null instead of making a choice.
    /// </summary>
    ICollection<RecordDto> GetRecords(bool? includeArchived);
    Task<ICollection<RecordDto>> GetRecordsAsync(bool? includeArchived, CancellationToken cancellationToken);
    RecordDto Create(RecordDto body);
    Task<RecordDto> CreateAsync(RecordDto body, CancellationToken cancellationToken);
    RecordDto GetById(string id);
    Task<RecordDto> GetByIdAsync(string id, CancellationToken cancellationToken);
    /// <summary>
    /// Update takes the id apart from the body, and the record that comes back is the updated one.
    /// </summary>
    RecordDto Update(string id, RecordDto body);
    Task<RecordDto> UpdateAsync(string id, RecordDto body, CancellationToken cancellationToken);
    void Delete(string id);
    /// <summary>
    /// The async delete returns a plain Task with no value, matching the void sync form.
    /// </summary>
    Task DeleteAsync(string id, CancellationToken cancellationToken);
    RecordDto GetDefault();
    Task<RecordDto> GetDefaultAsync(CancellationToken cancellationToken);
}
