/// <summary>
/// Box comment locator that selects a file or a location model, reads the model back, returns a
/// screenshot string and reports whether creation is possible.
/// </summary>
internal interface IBoxCommentLocator
{
    void SelectFile(string fileId);

    void SelectModel(Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModel model);

    Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModel GetModel();

    string GetScreenShot();

    bool CanCreate();
}
