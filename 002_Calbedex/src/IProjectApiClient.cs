using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IProjectApiClient
{
    ICollection<ahk> ListProjects(string filter, int? skip, int? take);
    Task<ICollection<ahk>> ListProjectsAsync(string filter, int? skip, int? take, CancellationToken cancellationToken);
    ICollection<ahk> UpdateProjects(string companyId, IEnumerable<ahk> projects, bool? replace);
    Task<ICollection<ahk>> UpdateProjectsAsync(string companyId, IEnumerable<ahk> projects, bool? replace, CancellationToken cancellationToken);
    ICollection<ahk> DeleteProjects(string companyId, IEnumerable<string> projectIds);
    Task<ICollection<ahk>> DeleteProjectsAsync(string companyId, IEnumerable<string> projectIds, CancellationToken cancellationToken);
    atw GetProject(string projectId);
    Task<atw> GetProjectAsync(string projectId, CancellationToken cancellationToken);
}
