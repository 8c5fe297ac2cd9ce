using PluginCore.Common;
using PluginCore.Extensions;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    /// <summary>
    /// Groups the people who can be made responsible for a comment. Responsibles may be null, so
    /// check it before use rather than assuming an empty list.
    /// </summary>
    public class BoxCommentResponsibleGroup
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public BoxCommentResponsibleEnum Type { get; set; }
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int ID { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public string Category { get; set; }
        /// <summary>
        /// Gets or sets the responsibles.
        /// </summary>
        /// <value>
        /// The responsibles.
        /// </value>
        public List<BoxReviewFlowResponsible> Responsibles { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show warning].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show warning]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowWarning { get; set; }
    }
}
