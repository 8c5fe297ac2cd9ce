/*
 * A Freezable that holds one object in its Data dependency property, registered with a null
 * default. As a Freezable, it can sit in a resource dictionary and still take part in bindings.
 */
using System.Windows;

namespace NavisworksPlugin.Components;

public class BindingProxy : Freezable
{
    #region Overrides of Freezable

    /// <summary>
    /// Freezable requires this factory so the framework can create new instances when it clones.
    /// </summary>
    protected override Freezable CreateInstanceCore()
    {
        return new BindingProxy();
    }

    #endregion

    public static readonly DependencyProperty DataProperty =
        DependencyProperty.Register(StringDecoder.Decode("resuBKuv2bPiKF3BgRz_CXGD7nCTi8TEM~KyI7X~!c6oWg9K6TJ5iDCQ8ME!dca60!cVsSNmj~jvUwZXYl353V"), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

    public object Data
    {
        get => GetValue(DataProperty);
        set => SetValue(DataProperty, value);
    }
}
