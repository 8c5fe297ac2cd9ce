using System;
using TalbeZa.WebView2Services;

namespace App.Export
{
	public partial class WebPanel
	{
		// The part of ServiceInvokeState that the file leaves out. The client service is made on
		// the panel's browser, so its calls reach that page.
		private sealed partial class ServiceInvokeState<T>
		{
			public void Invoke()
			{
				Callback(Owner.view.CreateClientService<T>());
			}
		}
	}
}
