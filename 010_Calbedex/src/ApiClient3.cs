/*
 * API client whose base URL and settings both come from the given options.
 */
using System.Net.Http;

internal sealed class ApiClient3 : ApiClientBase
{
	public ApiClient3(HttpClient httpClient, ClientOptions options) : base(options.GetBaseUrl(), httpClient)
	{
		this.settings = new ClientSettings(options);
	}

	private readonly ClientSettings settings;
}
