/*
 * Comment creation state: the chosen file and location model, a screenshot string and a readiness
 * check.
 */
using Calbedex.Plugins.Core.Comments.Models;

internal interface ICommentCreator {
    void SelectFile(string fileName);
    void SelectModel(BoxCommentLocationModel model);
    BoxCommentLocationModel GetModel();
    string GetScreenShot();
    bool CanCreate();
}
