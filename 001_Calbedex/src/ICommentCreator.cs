/*
 * Contract for choosing a file or a BoxCommentLocationModel, reading the model and a screenshot
 * string back, and checking whether creation is possible.
 */
using Calbedex.Plugins.Core.Comments.Models;

internal interface ICommentCreator
{
    void SelectFile(string path);
    void SelectModel(BoxCommentLocationModel model);
    BoxCommentLocationModel GetModel();
    string GetScreenShot();
    bool CanCreate();
}
