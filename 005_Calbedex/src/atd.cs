using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;

internal sealed class StringFilter : ValidatorBase<string>
{
    private bool IsFilled(string value)
    {
        return !abb.iky(value);
    }

    [Serializable]
    private sealed class StringConverter
    {
        public static readonly StringConverter Instance = new StringConverter();
        public static Func<string, string> KeyTransform;

        internal string Convert(string key)
        {
            return ButtonResources.nzh(key).fvn();
        }
    }
}



internal static class ProjectExtensions
{
    /// <summary>
    /// A null state gives a null result, not empty settings; a missing project ID is passed on as a
    /// null EntityId.
    /// </summary>
    internal static CurrentUser ToProjectSettings(this RecentProjectState state)
    {
        if (state == null)
        {
            return null;
        }

        CurrentUser user = new CurrentUser();
        user.krg(state.LastLogProjectOpen);
        long? projectId = state.LatestProjectID;
        EntityId? entityId = projectId.HasValue ? new EntityId?((EntityId)projectId.GetValueOrDefault()) : null;
        user.kre(entityId);
        return user;
    }
}

internal static class PluginExtensions
{
    public static IProjectService CreateBus(this ApiItem item, string name, EntityId entityId)
    {
        Calbedex.Plugins.Core.Client.Shared.Models.CadProgram program = ProgramDetector.lkd();
        return new bus(item.wlq, name, program, entityId);
    }

    public static bool IsProdOrSdsEnabled()
    {
        return bpi.rxq() == Calbedex.Plugins.Core.RPC.Environment.Prod || EnvironmentRegistry.nbn(Calbedex.Plugins.Core.Config.PluginConfigKey.EnableSDS);
    }
}


internal sealed class ProgressTracker
{
    private readonly PluginBase plugin;

    private int totalCount;

    public ProgressTracker(PluginBase plugin)
    {
        this.plugin = plugin;
    }

    private int GetTotalCount()
    {
        return totalCount;
    }

    private void SetTotalCount(int value)
    {
        totalCount = value;
    }

    public void UpdateCount(int count)
    {
        SetTotalCount(count);
    }

    public void ReportProgress(amq stage, int index)
    {
        string message = GetMessage(stage, null);
        int percent = GetPercent(stage, index);
        plugin.nfm(message, percent);
    }

    public void ReportProgress(amq stage, string name, int index)
    {
        string message = GetMessage(stage, name);
        int percent = GetPercent(stage, index);
        plugin.nfm(message, percent);
    }

    private static string GetMessage(amq stage, string name)
    {
        // Only the named stages use displayName; for stage fny the name is ignored.
        string displayName = name != null ? ReflectionHelper.epm(name) : null;
        switch (stage)
        {
            case amq.fny:
                return ButtonResources.nwk.fvn();
            case amq.fnx:
                return ButtonResources.nzi(displayName).fvn();
            case amq.fnz:
                return ButtonResources.nzj(displayName).fvn();
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Stage 0 reports 0. Other stages start at 10 and spread the remaining 90 across the total
    /// count; the fnz stage adds half a step more. With a total of 4, index 2 at fnz gives 10 + 45
    /// + 11 = 66. The result is capped at 100.
    /// </summary>
    private int GetPercent(amq stage, int index)
    {
        if (stage == 0)
        {
            return 0;
        }

        int percent = 10;
        // The count must be set through UpdateCount first. With a zero total the step is infinite,
        // and the cast to int does not yield a usable percentage.
        double step = 90d / GetTotalCount();
        percent += (int)(index * step);
        if (stage == amq.fnz)
        {
            percent += (int)(step * 0.5);
        }

        if (percent <= 100)
        {
            return percent;
        }

        return 100;
    }
}
