/// <summary>
/// Self-typed record that applies or reverts a change through an entity factory.
/// </summary>
internal interface IRecordAdapter<TRecord> where TRecord : class, IRecordAdapter<TRecord>, new()
{
    void ApplyChange(EntityFactoryBase factory);

    void RevertChange(EntityFactoryBase factory);
}
