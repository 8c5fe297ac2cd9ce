/// <summary>
/// Holds LZMA state helpers. GetLenState maps match lengths 2 to 5 to 0 to 3, and any larger length
/// to 3. LzmaState starts at 0 after Reset: a literal steps it down toward 0, for example 9 becomes
/// 6 and 11 becomes 5. A match, rep or short rep moves it to a value from 7 to 11, and values under
/// 7 count as literal states.
/// </summary>
internal abstract class StateTables
{
    public static uint GetLenState(uint length)
    {
        length -= 2;
        if (length < 4)
            return length;

        return 3;
    }

    public struct LzmaState
    {
        public uint Value;

        public void Reset()
        {
            Value = 0;
        }

        public void UpdateLiteral()
        {
            if (Value < 4)
            {
                Value = 0;
                return;
            }

            if (Value < 10)
            {
                Value -= 3;
                return;
            }

            Value -= 6;
        }

        public void UpdateMatch()
        {
            Value = Value < 7 ? 7u : 10u;
        }

        public void UpdateRep()
        {
            Value = Value < 7 ? 8u : 11u;
        }

        public void UpdateShortRep()
        {
            Value = Value < 7 ? 9u : 11u;
        }

        public bool IsLiteralState()
        {
            return Value < 7;
        }
    }
}
