/// <summary>
/// Small unsigned step arithmetic: ClampStep maps a raw count into 0..3, while StepState holds a
/// value that the Set methods raise to 7 or more and Decrement lowers by 3 or 6 or resets to 0.
/// </summary>
internal abstract class StepCounter
{
    public static uint ClampStep(uint a)
    {
        // Unsigned subtraction wraps for 0 or 1 into a huge value that returns 3, so 2..5 map to
        // 0..3 (4 gives 2) and everything else gives 3.
        a -= 2u;
        if (a < 4u)
            return a;

        return 3u;
    }

    public struct StepState
    {
        public uint Value;

        public void Reset()
        {
            Value = 0u;
        }

        public void Decrement()
        {
            // E.g. 10 drops to 4 and 7 drops to 4, while 3 goes straight to 0.
            if (Value < 4u)
            {
                Value = 0u;
                return;
            }

            if (Value < 10u)
            {
                Value -= 3u;
                return;
            }

            Value -= 6u;
        }

        public void SetLowStep()
        {
            // Every Set method leaves Value at 7 or more, so IsBelowThreshold is false right
            // after; the higher results apply when Value was already 7 or more.
            Value = (uint)((Value < 7u) ? 7 : 10);
        }

        public void SetMidStep()
        {
            Value = (uint)((Value < 7u) ? 8 : 11);
        }

        public void SetHighStep()
        {
            Value = (uint)((Value < 7u) ? 9 : 11);
        }

        public bool IsBelowThreshold()
        {
            return Value < 7u;
        }
    }
}
