/*
 * A Freezable holding one object in its Data dependency property, which defaults to null.
 * CreateInstanceCore supplies the fresh instance that Freezable copies are built on.
 */
using System.Windows;

namespace Calbedex.Plugins.Navisworks.Components
{
	public class BindingProxy : Freezable
	{
		public static readonly DependencyProperty DataProperty = DependencyProperty.Register(abm.ijl(806630536), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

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
}
