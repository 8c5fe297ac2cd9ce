/*
 * Loads a PlanResult from a SyncContext, sync tasks, sync items and a count.
 */
using System.Collections.Generic;

internal interface IPlanLoader
{
    PlanResult LoadPlan(SyncContext context, List<SyncTask> tasks, List<SyncItem> items, int count);
}
