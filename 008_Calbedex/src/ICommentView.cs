/// <summary>
/// Shows a box comment for a source id, or starts adding one.
/// </summary>
internal interface ICommentView
{
  void BoxCommentShow(EntityId source);
  void BoxCommentAdd();
}
