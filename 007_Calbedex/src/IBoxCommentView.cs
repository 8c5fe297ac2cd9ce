/// <summary>
/// View that shows an existing box comment by id or starts adding one.
/// </summary>
internal interface IBoxCommentView
{
    void BoxCommentShow(EntityId commentId);

    void BoxCommentAdd();
}
