/*
 * Maps a deployment environment to fixed endpoints, a client id and a list of access levels, all
 * chosen once in the constructor from resolved strings. The first access level in the list becomes
 * CurrentProduct, and TrySwitchProduct can later move to another entry of the same list. The Is*
 * checks combine CurrentProduct with the environment, so their answers change when the product is
 * switched. GetAccessToken, GetFallbackToken and BuildProgramPath build on those checks: they
 * return fixed values for local setups, and otherwise they ask the document from
 * AccessTokenFactory or ProjectContext.
 */
using System;
using System.Collections.Generic;
using Environment = Calbedex.Plugins.Core.RPC.Environment;
public sealed class EnvironmentConfig
{
	private readonly List<AccessLevel> products;
	private AccessLevel currentProduct;
	private string apiBaseUrl;
	private string webUrl;
	private string cdnUrl;
	private readonly string clientId;
	private readonly string storageUrl;
	private readonly string hubUrl;
	private readonly Environment environment;
	/// <summary>
	/// Public and replaceable. Both token methods call it on every request and treat a null
	/// document like a missing value.
	/// </summary>
	public Func<ICadDocument> AccessTokenFactory = FeatureFlags.GetCadDocument;
	public EnvironmentConfig(Environment environment)
	{
		// Dev, Local and LocalDev share their API, web, CDN and client strings. They differ only
		// in products, storageUrl and hubUrl.
		switch (environment)
		{
		case Environment.Dev:
		case Environment.DevSds:
			products = new List<AccessLevel> { AccessLevel.Uploader };
			SetApiBaseUrl(StringResolver.ResolveString(194137305));
			SetWebUrl(StringResolver.ResolveString(194137321));
			SetCdnUrl(StringResolver.ResolveString(194137274));
			clientId = StringResolver.ResolveString(194137160);
			storageUrl = StringResolver.ResolveString(194137108);
			hubUrl = StringResolver.ResolveString(194134969);
			break;
		case Environment.Local:
			products = new List<AccessLevel> { AccessLevel.Anonymous };
			SetApiBaseUrl(StringResolver.ResolveString(194137305));
			SetWebUrl(StringResolver.ResolveString(194137321));
			SetCdnUrl(StringResolver.ResolveString(194137274));
			clientId = StringResolver.ResolveString(194137160);
			storageUrl = StringResolver.ResolveString(194134041);
			hubUrl = StringResolver.ResolveString(194134139);
			break;
		case Environment.LocalDev:
			products = new List<AccessLevel> { AccessLevel.Commenter };
			SetApiBaseUrl(StringResolver.ResolveString(194137305));
			SetWebUrl(StringResolver.ResolveString(194137321));
			SetCdnUrl(StringResolver.ResolveString(194137274));
			clientId = StringResolver.ResolveString(194137160);
			storageUrl = StringResolver.ResolveString(194134041);
			hubUrl = StringResolver.ResolveString(194134969);
			break;
		// hubUrl is not assigned in this branch, so GetHubUrl returns null for LocalProd.
		case Environment.LocalProd:
			products = new List<AccessLevel> { AccessLevel.Editor, AccessLevel.Previewer };
			SetApiBaseUrl(StringResolver.ResolveString(194126539));
			SetWebUrl(StringResolver.ResolveString(194137136));
			SetCdnUrl(StringResolver.ResolveString(194138061));
			clientId = StringResolver.ResolveString(194138084);
			storageUrl = StringResolver.ResolveString(194134041);
			break;
		case Environment.Stage:
			products = new List<AccessLevel> { AccessLevel.Administrator, AccessLevel.Owner };
			SetApiBaseUrl(StringResolver.ResolveString(194126539));
			SetWebUrl(StringResolver.ResolveString(194137136));
			SetCdnUrl(StringResolver.ResolveString(194138061));
			clientId = StringResolver.ResolveString(194138084);
			storageUrl = StringResolver.ResolveString(194138033);
			hubUrl = StringResolver.ResolveString(194134364);
			break;
		case Environment.Regression:
			products = new List<AccessLevel> { AccessLevel.Guest };
			SetApiBaseUrl(StringResolver.ResolveString(194137305));
			SetWebUrl(StringResolver.ResolveString(194137321));
			SetCdnUrl(StringResolver.ResolveString(194137274));
			clientId = StringResolver.ResolveString(194137160);
			storageUrl = StringResolver.ResolveString(194138033);
			hubUrl = StringResolver.ResolveString(194137421);
			break;
		case Environment.Hotfix:
			products = new List<AccessLevel> { AccessLevel.CoOwner };
			SetApiBaseUrl(StringResolver.ResolveString(194126539));
			SetWebUrl(StringResolver.ResolveString(194137321));
			SetCdnUrl(StringResolver.ResolveString(194138061));
			clientId = StringResolver.ResolveString(194138084);
			storageUrl = StringResolver.ResolveString(194137928);
			hubUrl = StringResolver.ResolveString(194134364);
			break;
		// Prod has the same products as Stage, so only the environment value tells them apart.
		case Environment.Prod:
			products = new List<AccessLevel> { AccessLevel.Administrator, AccessLevel.Owner };
			SetApiBaseUrl(StringResolver.ResolveString(194126539));
			SetWebUrl(StringResolver.ResolveString(194137136));
			SetCdnUrl(StringResolver.ResolveString(194138061));
			clientId = StringResolver.ResolveString(194138084);
			storageUrl = StringResolver.ResolveString(194137928);
			hubUrl = StringResolver.ResolveString(194134364);
			break;
		// None throws NotSupportedException and any unlisted value throws ArgumentException, both
		// before environment or CurrentProduct is set.
		case Environment.None:
			throw new NotSupportedException(string.Format(StringResolver.ResolveString(194137961), Environment.None));
		default:
			throw new ArgumentException(StringResolver.ResolveString(194137786));
		}
		// Every branch that reaches here adds at least one access level, so index 0 is always
		// valid.
		CurrentProduct = GetProducts()[0];
		this.environment = environment;
	}
	public List<AccessLevel> GetProducts()
	{
		return products;
	}
	public AccessLevel CurrentProduct
	{
		get
		{
			return currentProduct;
		}
		private set
		{
			currentProduct = value;
		}
	}
	public string GetApiBaseUrl()
	{
		return apiBaseUrl;
	}
	private void SetApiBaseUrl(string value)
	{
		apiBaseUrl = value;
	}
	public string GetWebUrl()
	{
		return webUrl;
	}
	private void SetWebUrl(string value)
	{
		webUrl = value;
	}
	public string GetCdnUrl()
	{
		return cdnUrl;
	}
	private void SetCdnUrl(string value)
	{
		cdnUrl = value;
	}
	public string GetClientId()
	{
		return clientId;
	}
	public string GetStorageUrl()
	{
		return storageUrl;
	}
	public string GetHubUrl()
	{
		return hubUrl;
	}
	public Environment GetEnvironment()
	{
		return environment;
	}
	/// <summary>
	/// An index outside 0..Count-1, negatives included, makes the list indexer throw. The exception
	/// is logged, false is returned and CurrentProduct stays as it was. For example, in Prod index
	/// 1 selects Owner and index 2 fails.
	/// </summary>
	public bool TrySwitchProduct(int index)
	{
		try
		{
			CurrentProduct = GetProducts()[index];
			return true;
		}
		catch (Exception ex)
		{
			Logger.LogFatal(string.Format(StringResolver.ResolveString(194137721), index, GetEnvironment()), ex);
		}
		return false;
	}
	public string GetEnvironmentName()
	{
		return GetEnvironment().ToString().ToLowerInvariant();
	}
	/// <summary>
	/// True only in Prod with Administrator or Owner selected. The same products under Stage give
	/// false.
	/// </summary>
	public bool IsProd()
	{
		if (CurrentProduct.Equals(AccessLevel.Administrator) || CurrentProduct.Equals(AccessLevel.Owner))
		{
			return GetEnvironment() == Environment.Prod;
		}
		return false;
	}
	public bool IsHotfix()
	{
		if (CurrentProduct.Equals(AccessLevel.CoOwner))
		{
			return GetEnvironment() == Environment.Hotfix;
		}
		return false;
	}
	public bool IsLocal()
	{
		if (CurrentProduct.Equals(AccessLevel.Anonymous))
		{
			return GetEnvironment() == Environment.Local;
		}
		return false;
	}
	public bool IsDev()
	{
		if (CurrentProduct.Equals(AccessLevel.Uploader))
		{
			return GetEnvironment() == Environment.Dev;
		}
		return false;
	}
	/// <summary>
	/// Like IsDev it requires Uploader; the two differ only by environment.
	/// </summary>
	public bool IsDevSds()
	{
		if (CurrentProduct.Equals(AccessLevel.Uploader))
		{
			return GetEnvironment() == Environment.DevSds;
		}
		return false;
	}
	/// <summary>
	/// Ignores CurrentProduct entirely.
	/// </summary>
	public bool IsStage()
	{
		return GetEnvironment() == Environment.Stage;
	}
	/// <summary>
	/// Local with Anonymous, LocalDev with Commenter and LocalProd with Editor count as local.
	/// After switching LocalProd to Previewer this returns false, so the token and path methods
	/// take the remote route.
	/// </summary>
	public bool IsAnyLocal()
	{
		if (!IsLocal())
		{
			if (CurrentProduct.Equals(AccessLevel.Commenter))
			{
				return GetEnvironment() == Environment.LocalDev;
			}
			if (CurrentProduct.Equals(AccessLevel.Editor))
			{
				return GetEnvironment() == Environment.LocalProd;
			}
			return false;
		}
		return true;
	}
	/// <summary>
	/// Looks only at CurrentProduct, so any environment whose selected product is Guest counts.
	/// </summary>
	public bool IsRegression()
	{
		return CurrentProduct.Equals(AccessLevel.Guest);
	}
	/// <summary>
	/// Tries, in order, the local shortcut, then the factory document's native id, then
	/// CurrentProduct.GetDescription(). A throwing factory is logged as fatal and still ends in the
	/// description fallback with a warning.
	/// </summary>
	public string GetAccessToken()
	{
		if (IsAnyLocal())
		{
			return StringResolver.ResolveString(194134041);
		}
		try
		{
			ICadDocument document = AccessTokenFactory();
			if (document != null)
			{
				string nativeId = document.GetNativeId();
				if (!string.IsNullOrEmpty(nativeId))
				{
					return nativeId;
				}
			}
		}
		catch (Exception ex)
		{
			Logger.LogFatal(StringResolver.ResolveString(194137640) + ex.Message + StringResolver.ResolveString(194136472), ex);
		}
		Logger.LogWarning(StringResolver.ResolveString(194136449), null);
		return CurrentProduct.GetDescription();
	}
	public string BuildProgramPath()
	{
		if (IsAnyLocal())
		{
			return StringResolver.ResolveString(194134041);
		}
		if (IsDev() || IsDevSds())
		{
			return AppUtils.BuildPath(GetStorageUrl(), new string[] { StringResolver.ResolveString(194136411), StringResolver.ResolveString(194136397) });
		}
		// The remote path is the storage URL plus the lowercased CAD program name plus the plugin
		// version with dots turned into hyphens. For example, version "2.4.1" gives the segment
		// "2-4-1".
		string program = ProjectContext.GetCadProgram().ToString().ToLower();
		string version = ProjectContext.GetPluginVersionText().Replace('.', '-');
		return AppUtils.BuildPath(GetStorageUrl(), new string[] { program, version });
	}
	/// <summary>
	/// Works like GetAccessToken without the local shortcut: it returns the document's file path,
	/// or else CurrentProduct.GetTitle().
	/// </summary>
	public string GetFallbackToken()
	{
		try
		{
			ICadDocument document = AccessTokenFactory();
			if (document != null)
			{
				string filePath = document.GetFilePath();
				if (!string.IsNullOrEmpty(filePath))
				{
					return filePath;
				}
			}
		}
		catch (Exception ex)
		{
			Logger.LogFatal(StringResolver.ResolveString(194136385) + ex.Message, ex);
		}
		Logger.LogWarning(StringResolver.ResolveString(194136333), null);
		return CurrentProduct.GetTitle();
	}
}
