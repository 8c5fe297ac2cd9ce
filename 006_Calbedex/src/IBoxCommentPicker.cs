/*
 * Picks a file and a comment location model, and supplies a screenshot and whether a comment can
 * be created.
 */
using Calbedex.Plugins.Core.Comments.Models;

internal interface IBoxCommentPicker
{
    void SelectFile(string file);
    void SelectModel(BoxCommentLocationModel model);
    BoxCommentLocationModel GetModel();
    string GetScreenShot();
    bool CanCreate();
}
