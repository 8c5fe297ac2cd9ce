/*
 * Runs project data queries from either a list of items or a list of IDs.
 */
using System.Collections.Generic;

public interface IProjectDataQuery
{
    bxc QueryByItems(List<axl> items);
    amq QueryByIds(List<long> ids);
}
