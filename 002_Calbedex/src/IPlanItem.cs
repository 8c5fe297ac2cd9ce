/*
 * Item with a title, attachments and a nullable, settable plan building ID.
 */
using System.Collections.Generic;

public interface IPlanItem
{
    BimBuildingId? GetPlanId();
    void SetPlanId(BimBuildingId? id);
    List<IPluginSettings> GetAttachments();
    string GetTitle();
}
