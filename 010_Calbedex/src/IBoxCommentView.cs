/*
 * View hooks for showing a box comment by entity id or adding a new one.
 */
using System.Windows.Forms;
using Autodesk.Navisworks.Api.Interop;
using Calbedex.Plugins.Core.Comments.Models;

internal interface IBoxCommentView {
    void BoxCommentShow(EntityId id);
    void BoxCommentAdd();
}
