internal interface ICommentPanel
{
    void BoxCommentShow(EntityId p0);
    void BoxCommentAdd();
}
