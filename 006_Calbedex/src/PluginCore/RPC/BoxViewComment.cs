using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;
using PluginCore.Common;
using PluginCore.ComApi;
using PluginCore.ComApi.TimelineSim;
using PluginCore.Extensions;
using PluginCore.UI.ReviewFlow;
using PluginCore.Utils;
using PluginCore.Validators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace PluginCore.RPC
{
    /// <summary>
    /// Everything needed to create or update one review comment. Collections may be null, so treat
    /// null and empty the same when reading.
    /// </summary>
    public class BoxViewComment
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the selected responsible.
        /// </summary>
        /// <value>
        /// The selected responsible.
        /// </value>
        public BoxReviewFlowResponsible SelectedResponsible { get; set; }
        /// <summary>
        /// Gets or sets the selected responsible group.
        /// </summary>
        /// <value>
        /// The selected responsible group.
        /// </value>
        public BoxCommentResponsibleGroup SelectedResponsibleGroup { get; set; }
        /// <summary>
        /// Gets or sets the notified users.
        /// </summary>
        /// <value>
        /// The notified users.
        /// </value>
        public List<BoxCommentNotifiedUser> NotifiedUsers { get; set; }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public CommentGroupFlowStatusTypeEnum Status { get; set; }
        /// <summary>
        /// Carried alongside Status, which holds a different enum. Set both when building a
        /// comment; neither is derived from the other here.
        /// </summary>
        public WEB_CommentStatus BoxCommentStatus { get; set; }
        /// <summary>
        /// Gets or sets the deadline.
        /// </summary>
        /// <value>
        /// The deadline.
        /// </value>
        public DateTime? Deadline { get; set; }
        /// <summary>
        /// Gets or sets the photos.
        /// </summary>
        /// <value>
        /// The photos.
        /// </value>
        public List<PostTaskPhoto> Photos { get; set; }
        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        public List<Property> Properties { get; set; }
        /// <summary>
        /// Gets or sets the markups.
        /// </summary>
        /// <value>
        /// The markups.
        /// </value>
        public List<DrawingMarkup> Markups { get; set; }
        /// <summary>
        /// Gets or sets the linked comments.
        /// </summary>
        /// <value>
        /// The linked comments.
        /// </value>
        public List<WEB_TaskLinkItem> LinkedComments { get; set; }
        /// <summary>
        /// Gets or sets the added comment links.
        /// </summary>
        /// <value>
        /// The added comment links.
        /// </value>
        public List<int> AddedCommentLinks { get; set; }
        /// <summary>
        /// Gets or sets the removed comment links.
        /// </summary>
        /// <value>
        /// The removed comment links.
        /// </value>
        public List<int> RemovedCommentLinks { get; set; }
        /// <summary>
        /// Gets or sets the locations.
        /// </summary>
        /// <value>
        /// The locations.
        /// </value>
        public List<BoxCommentLocationModel> Locations { get; set; }
        /// <summary>
        /// Gets or sets the name of the location.
        /// </summary>
        public string LocationName { get; set; }
        /// <summary>
        /// Gets or sets the area file revision ID.
        /// </summary>
        public int AreaFileRevisionID { get; set; }
        /// <summary>
        /// Gets or sets the package ID.
        /// </summary>
        public int? PackageID { get; set; }
        /// <summary>
        /// Gets or sets the BCF GUID.
        /// </summary>
        public string BcfGuid { get; set; }
        /// <summary>
        /// Gets or sets the BCF filename.
        /// </summary>
        public string BCFFilename { get; set; }
        /// <summary>
        /// Gets or sets the comment ID.
        /// </summary>
        /// <value>
        /// The comment ID.
        /// </value>
        public int? CommentID { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is from revit.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is from revit; otherwise, <c>false</c>.
        /// </value>
        public bool FromRevit { get; set; }
        /// <summary>
        /// Gets or sets the type identifier.
        /// </summary>
        public int? TypeID { get; set; }
    }
}
