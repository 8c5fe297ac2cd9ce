/*
 * Records one clash result with its author, status, assignee and building references, held in
 * public fields instead of properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Calbedex.Plugins.Core.Comments.Models;

namespace Calbedex.Plugins.Core.Comments.Models.Clash
{
  public class ClashResultModel
  {
    public string Description;
    public string ClashGuid;
    public string ClashName;
    public DateTime CreationDate;
    public string CreationAuthor;
    public string LocationName;
    public EntityId BuildingBase;
    public EntityId BuildingID;
    public string ApprovedBy;
    public string AssingedTo;
    public ClashResultStatus ClashStatus;
    /// <summary>
    /// Starts as an empty list, unlike the list properties of BoxCommentLocationModel, so items can
    /// be added without a null check.
    /// </summary>
    public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
  }
}
