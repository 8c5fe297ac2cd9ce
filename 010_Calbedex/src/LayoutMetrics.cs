public sealed partial class LayoutMetrics
{
    private readonly int sectionTop;
    private int drawingCount = 0;
    private int sectionCount = 0;

    public LayoutMetrics(int width, int height)
    {
        // Weights width by 38 and height by 9, so a 10 by 2 layout gives 380 + 18 = 398.
        sectionTop = (38 * width) + (9 * height);
    }

    public int GetScaleFor(CategoryKind style)
    {
        switch (style)
        {
            case CategoryKind.None:
                return 0;
            case CategoryKind.A6:
                return 5;
            case CategoryKind.A5:
            case CategoryKind.A4:
            case CategoryKind.A3:
            case CategoryKind.A2:
            case CategoryKind.A1:
                // The five sizes A5 to A1 share a base of 10; the rest comes from ComputeOffset
                // given the style and 75.
                return 10 + ComputeOffset(style, 75);
            case CategoryKind.Letter:
                return 85;
            case CategoryKind.Ledger:
                return 90;
        }
        // Any enum value not listed above falls through to 0, the same result as None.
        return 0;
    }

    public void IncrementPrimary()
    {
        drawingCount++;
    }

    public void IncrementSecondary()
    {
        sectionCount++;
    }
}
