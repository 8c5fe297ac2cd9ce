/// <summary>
/// Three independent boolean flags, each with a getter and a setter.
/// </summary>
public interface IToggleStates
{
    bool GetFirst();
    void SetFirst(bool value);
    bool GetSecond();
    void SetSecond(bool value);
    bool GetThird();
    void SetThird(bool value);
}
