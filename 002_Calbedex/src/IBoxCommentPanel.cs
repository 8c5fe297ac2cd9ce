/// <summary>
/// Panel that shows box comments for a building ID or adds one.
/// </summary>
internal interface IBoxCommentPanel
{
    void BoxCommentShow(BimBuildingId id);
    void BoxCommentAdd();
}
