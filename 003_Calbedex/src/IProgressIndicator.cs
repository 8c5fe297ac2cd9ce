internal interface IProgressIndicator
{
    string GetCaption();
    System.Nullable<EntityId> GetSelectedKey();
    void Reset();
    void SetProgress(double p0);
    bool IsComplete();
}
