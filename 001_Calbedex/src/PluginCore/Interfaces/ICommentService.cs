/*
 * Contract for showing a box comment by ID, adding one, and telling the parent to refresh on
 * close.
 */
namespace PluginCore.Interfaces
{
    public interface ICommentService
    {
        void BoxCommentShow(int commentId);
        void BoxCommentAdd();
        void NotifyParentRefreshOnClose();
    }
}
