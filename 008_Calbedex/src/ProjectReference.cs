/*
 * A RequestBase<Permission> carrying a project id. ProjectID is a non-nullable long, so it reads 0
 * until it is set.
 */
using System.Runtime.CompilerServices;

internal sealed class ProjectReference : RequestBase<Permission>
{
	public long ProjectID
	{
		get
		{
            ProjectReference reference = this;
            long num = reference.projectId;
            return num;
        }
        set
		{
            projectId = value;
        }
	}

	private long projectId;
}
