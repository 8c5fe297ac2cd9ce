/// <summary>
/// View that shows the box comment for a building id and starts adding a new one.
/// </summary>
internal interface IBoxCommentView
{
    void BoxCommentShow(BuildingBaseId id);
    void BoxCommentAdd();
}
