/*
 * Holds the endpoints and host names for one environment, which the constructor chooses once, and
 * reports which environment and endpoint are active. The constructor fills the endpoint list and
 * the api, identity, storage, web, cdn and share hosts for the given environment, then selects the
 * first endpoint. TrySetEndpoint can later move to another index in that list. The Is* checks
 * combine CurrentEndpoint with the environment. ResolveAccessKey, ResolveTokenKey and BuildCdnUrl
 * rely on those checks, prefer values from keyProvider and fall back to the current endpoint.
 */
using System;
using System.Collections.Generic;
using Environment = Calbedex.Plugins.Core.RPC.Environment;

public sealed class EnvironmentConfig
{
    private readonly List<Endpoint> endpoints;
    private Endpoint currentEndpoint;
    private string apiHost;
    private string identityHost;
    private string storageHost;
    private readonly string webHost;
    private readonly string cdnHost;
    private readonly string shareHost;
    private readonly Environment environment;
    /// <summary>
    /// This is a public field and can be replaced. ResolveAccessKey and ResolveTokenKey invoke it
    /// on every call and treat a null result, an empty value or any exception as no key, then fall
    /// back to CurrentEndpoint.
    /// </summary>
    public Func<IProjectSource> keyProvider = bpi.rxo;

    public EnvironmentConfig(Environment environment)
    {
        // Hosts are read from the cache by key, and several environments share keys. For example,
        // Stage and Prod get the same endpoints and hosts and differ only in cdnHost, "staging"
        // versus "hotfix".
        switch (environment)
        {
            case Environment.Dev:
            case Environment.DevSds:
                endpoints = new List<Endpoint> { Endpoint.ggu };
                SetApiHost(ResourceStringCache.GetString(-1250822641));
                SetIdentityHost(ResourceStringCache.GetString(-1250822593));
                SetStorageHost(ResourceStringCache.GetString(-1250822548));
                webHost = ResourceStringCache.GetString(-1250822498);
                cdnHost = "dev";
                shareHost = ".dev";
                break;
            case Environment.Local:
                endpoints = new List<Endpoint> { Endpoint.ggq };
                SetApiHost(ResourceStringCache.GetString(-1250822641));
                SetIdentityHost(ResourceStringCache.GetString(-1250822593));
                SetStorageHost(ResourceStringCache.GetString(-1250822548));
                webHost = ResourceStringCache.GetString(-1250822498);
                cdnHost = "local";
                shareHost = ".local";
                break;
            case Environment.LocalDev:
                endpoints = new List<Endpoint> { Endpoint.ggr };
                SetApiHost(ResourceStringCache.GetString(-1250822641));
                SetIdentityHost(ResourceStringCache.GetString(-1250822593));
                SetStorageHost(ResourceStringCache.GetString(-1250822548));
                webHost = ResourceStringCache.GetString(-1250822498);
                cdnHost = "local";
                shareHost = ".dev";
                break;
            // LocalProd sets no shareHost, so GetShareHost returns null for it.
            case Environment.LocalProd:
                endpoints = new List<Endpoint> { Endpoint.ggs, Endpoint.ggt };
                SetApiHost(ResourceStringCache.GetString(-1250846691));
                SetIdentityHost(ResourceStringCache.GetString(-1250822426));
                SetStorageHost(ResourceStringCache.GetString(-1250822885));
                webHost = ResourceStringCache.GetString(-1250822862);
                cdnHost = "local";
                break;
            case Environment.Stage:
                endpoints = new List<Endpoint> { Endpoint.ggp, Endpoint.ggv };
                SetApiHost(ResourceStringCache.GetString(-1250846691));
                SetIdentityHost(ResourceStringCache.GetString(-1250822426));
                SetStorageHost(ResourceStringCache.GetString(-1250822885));
                webHost = ResourceStringCache.GetString(-1250822862);
                cdnHost = "staging";
                shareHost = ".stage";
                break;
            case Environment.Regression:
                endpoints = new List<Endpoint> { Endpoint.ggx };
                SetApiHost(ResourceStringCache.GetString(-1250822641));
                SetIdentityHost(ResourceStringCache.GetString(-1250822593));
                SetStorageHost(ResourceStringCache.GetString(-1250822548));
                webHost = ResourceStringCache.GetString(-1250822498);
                cdnHost = "staging";
                shareHost = ".reg";
                break;
            case Environment.Hotfix:
                endpoints = new List<Endpoint> { Endpoint.ggw };
                SetApiHost(ResourceStringCache.GetString(-1250846691));
                SetIdentityHost(ResourceStringCache.GetString(-1250822593));
                SetStorageHost(ResourceStringCache.GetString(-1250822885));
                webHost = ResourceStringCache.GetString(-1250822862);
                cdnHost = "hotfix";
                shareHost = ".stage";
                break;
            case Environment.Prod:
                endpoints = new List<Endpoint> { Endpoint.ggp, Endpoint.ggv };
                SetApiHost(ResourceStringCache.GetString(-1250846691));
                SetIdentityHost(ResourceStringCache.GetString(-1250822426));
                SetStorageHost(ResourceStringCache.GetString(-1250822885));
                webHost = ResourceStringCache.GetString(-1250822862);
                cdnHost = "hotfix";
                shareHost = ".stage";
                break;
            // None and undefined enum values throw before an endpoint is chosen, so every
            // constructed instance has a non-empty endpoint list.
            case Environment.None:
                throw new aqq($"Cannot set registrar of namespace: '{Environment.None}'");
            default:
                throw new ArgumentException("Invalid Calbedex.Plugins.Core.RPC.Environment");
        }

        // The first listed endpoint becomes current. For Prod that is ggp, and ggv is reachable
        // only through TrySetEndpoint(1).
        CurrentEndpoint = GetEndpoints()[0];
        this.environment = environment;
    }

    public List<Endpoint> GetEndpoints()
    {
        return endpoints;
    }

    public Endpoint CurrentEndpoint
    {
        get => currentEndpoint;
        private set => currentEndpoint = value;
    }

    public string GetApiHost()
    {
        return apiHost;
    }

    private void SetApiHost(string value)
    {
        apiHost = value;
    }

    public string GetIdentityHost()
    {
        return identityHost;
    }

    private void SetIdentityHost(string value)
    {
        identityHost = value;
    }

    public string GetStorageHost()
    {
        return storageHost;
    }

    private void SetStorageHost(string value)
    {
        storageHost = value;
    }

    public string GetWebHost()
    {
        return webHost;
    }

    public string GetCdnHost()
    {
        return cdnHost;
    }

    public string GetShareHost()
    {
        return shareHost;
    }

    public Environment GetEnvironment()
    {
        return environment;
    }

    /// <summary>
    /// An index outside the list, such as 1 for a one-endpoint environment or -1, throws inside the
    /// try. The error is logged, CurrentEndpoint keeps its previous value and the method returns
    /// false.
    /// </summary>
    public bool TrySetEndpoint(int registrarIndex)
    {
        try
        {
            var registrar = GetEndpoints()[registrarIndex];
            CurrentEndpoint = registrar;
            return true;
        }
        catch (Exception exception)
        {
            Logger.dsw($"Error setting registrar to: {registrarIndex}. Environment: {GetEnvironment()}", exception);
        }

        return false;
    }

    public string GetEnvironmentName()
    {
        // Lowercased enum name: LocalDev gives "localdev".
        return GetEnvironment().ToString().ToLowerInvariant();
    }

    /// <returns>True if this is the Production environment registrar</returns>
    public bool IsProd()
    {
        // Stage uses the same ggp/ggv pair, so the environment check is what separates Prod from
        // Stage.
        if (!CurrentEndpoint.Equals(Endpoint.ggp) && !CurrentEndpoint.Equals(Endpoint.ggv))
        {
            return false;
        }

        return GetEnvironment() == Environment.Prod;
    }

    /// <returns>True if this is the Hotfix environment registrar</returns>
    public bool IsHotfix()
    {
        return CurrentEndpoint.Equals(Endpoint.ggw) && GetEnvironment() == Environment.Hotfix;
    }

    /// <returns>True if this is the Local environment registrar</returns>
    public bool IsLocal()
    {
        return CurrentEndpoint.Equals(Endpoint.ggq) && GetEnvironment() == Environment.Local;
    }

    /// <returns>True if this is the Dev environment registrar</returns>
    public bool IsDev()
    {
        return CurrentEndpoint.Equals(Endpoint.ggu) && GetEnvironment() == Environment.Dev;
    }

    /// <returns>True if this is the DevSds environment registrar</returns>
    public bool IsDevSds()
    {
        // Dev and DevSds share endpoint ggu, so only the environment separates IsDev from
        // IsDevSds.
        return CurrentEndpoint.Equals(Endpoint.ggu) && GetEnvironment() == Environment.DevSds;
    }

    /// <returns>True if this is the Staging environment</returns>
    public bool IsStage()
    {
        return GetEnvironment() == Environment.Stage;
    }

    /// <returns>True if this is the Local, LocalDev or LocalProd environment registrar</returns>
    public bool IsAnyLocal()
    {
        // True for Local on ggq, LocalDev on ggr or LocalProd on ggs. After TrySetEndpoint(1)
        // moves LocalProd to ggt, it no longer counts as local.
        if (!IsLocal() && !(CurrentEndpoint.Equals(Endpoint.ggr) && GetEnvironment() == Environment.LocalDev))
        {
            return CurrentEndpoint.Equals(Endpoint.ggs) && GetEnvironment() == Environment.LocalProd;
        }

        return true;
    }

    /// <returns>True if this is the Regression environment registrar</returns>
    public bool IsRegression()
    {
        // Only the endpoint is checked. The constructor puts ggx only in the Regression list, so
        // this is true only there.
        return CurrentEndpoint.Equals(Endpoint.ggx);
    }

    public string ResolveAccessKey()
    {
        // Local environments skip keyProvider and use the literal key "local".
        if (IsAnyLocal())
        {
            return "local";
        }

        try
        {
            var licenseLogConfig = keyProvider.Invoke();

            if (licenseLogConfig != null)
            {
                var accessKey = licenseLogConfig.GetGuid();

                if (!string.IsNullOrEmpty(accessKey))
                {
                    return accessKey;
                }
            }
        }
        catch (Exception exception)
        {
            Logger.dsw("EXCEPTION WHILE LOOKING UP LICENCE-CONFIG!" + " | " + exception.Message + " | access key", exception);
        }

        Logger.dsv("No LicenseLog found, reverting to registrar environment selection!", null);
        // Reached when the provider returns null, returns an empty GUID or throws, including when
        // keyProvider itself is null.
        return CurrentEndpoint.ghb();
    }

    public string BuildCdnUrl()
    {
        if (IsAnyLocal())
        {
            return "local";
        }

        // Dev and DevSds pass two fixed cached strings to epq. Other non-local environments pass
        // the detected program name and version.
        if (IsDev() || IsDevSds())
        {
            return ReflectionHelper.epq(GetCdnHost(), new[] { ResourceStringCache.GetString(-1250823283), ResourceStringCache.GetString(-1250823269) });
        }
        var program = ProgramDetector.lkd();
        var combinedProgram = program.ToString().ToLower();
        // Dots become dashes, so version "1.2.3" gives "1-2-3".
        var programVersion = ProgramDetector.lkj().Replace('.', '-');
        return ReflectionHelper.epq(GetCdnHost(), new[] { combinedProgram, programVersion });
    }

    /// <summary>
    /// Unlike ResolveAccessKey, there is no local shortcut: local environments also ask
    /// keyProvider, here for GetPath, before falling back to ggz on the current endpoint.
    /// </summary>
    public string ResolveTokenKey()
    {
        try
        {
            var licenseLogConfig = keyProvider.Invoke();

            if (licenseLogConfig != null)
            {
                var path = licenseLogConfig.GetPath();

                if (!string.IsNullOrEmpty(path))
                {
                    return path;
                }
            }
        }
        catch (Exception exception)
        {
            Logger.dsw("EXCEPTION WHILE LOOKING UP LICENCE-CONFIG!" + " | " + exception.Message, exception);
        }

        Logger.dsv("No LicenseLog found, reverting to registrar environment selection!", null);
        return CurrentEndpoint.ggz();
    }
}
