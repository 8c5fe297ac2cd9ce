/// <summary>
/// The self-referencing constraint lets repositories create a T with new() and call its
/// serializers.
/// </summary>
internal interface IModelEntity<T> where T : class, IModelEntity<T>, new() {
    void Serialize(ModelRepositoryBase repository);
    void Deserialize(ModelRepositoryBase repository);
}
