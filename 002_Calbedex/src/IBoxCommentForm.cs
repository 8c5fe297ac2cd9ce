/*
 * Form contract to pick a file and a location model for a box comment, capture a screenshot and
 * check whether it can be created.
 */
using Calbedex.Plugins.Core.Comments.Models;

internal interface IBoxCommentForm
{
    void SelectFile(string fileName);
    void SelectModel(BoxCommentLocationModel model);
    BoxCommentLocationModel GetModel();
    string GetScreenShot();
    bool CanCreate();
}
