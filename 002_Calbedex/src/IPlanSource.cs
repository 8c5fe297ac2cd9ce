/*
 * Source of plan layers and plan items, with index lookup by building ID.
 */
using System.Collections.Generic;

public interface IPlanSource
{
    List<IPlanEntry> GetLayers();
    int IndexOfPlan(BimBuildingId id);
    bool HasPlans();
    List<IPlanItem> GetPlanItems();
}
