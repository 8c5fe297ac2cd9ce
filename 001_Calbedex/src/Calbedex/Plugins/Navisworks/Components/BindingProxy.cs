/*
 * A Freezable holding one bindable Data value, the common WPF way to hand a DataContext to
 * elements outside the visual tree through a resource.
 */
using System.Windows;
namespace Calbedex.Plugins.Navisworks.Components;

public class BindingProxy : Freezable
{
	public static readonly DependencyProperty DataProperty = DependencyProperty.Register(nameof(Data), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

	protected override Freezable CreateInstanceCore()
	{
		return new BindingProxy();
	}

	public object Data
	{
		get
		{
			return GetValue(DataProperty);
		}
		set
		{
			SetValue(DataProperty, value);
		}
	}
}
