/*
 * Holds one clash result as public fields. Only Location starts initialized, to an empty list, so
 * locations can be added at once, while every other field keeps its default until set.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models.Clash;

public class ClashResultModel
{
  public string Description;
  public string ClashGuid;
  public string ClashName;
  public DateTime CreationDate;
  public string CreationAuthor;
  public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
  public string LocationName;
  public BuildingBaseId BuildingBase;
  public BuildingBaseId BuildingID;
  public string ApprovedBy;
  public string AssingedTo;
  public ClashResultStatus ClashStatus;
}
