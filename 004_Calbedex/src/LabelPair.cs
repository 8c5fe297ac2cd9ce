using System;
using System.Collections.Generic;

internal sealed class LabelPair {
    public string Label;
    public string Title;
}
