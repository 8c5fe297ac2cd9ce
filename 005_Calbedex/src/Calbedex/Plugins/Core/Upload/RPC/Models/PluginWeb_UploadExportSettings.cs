/*
 * Carries a log message and the view-display choice, and writes DisplayViews into the user
 * configuration.
 */
using System.Linq.Expressions;
using Calbedex.Plugins.Core.Config;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadExportSettings
    {
        public string LogMessage { get; set; }

        public bool DisplayViews { get; set; }

        public void HandleSettings()
        {
            var x = Expression.Parameter(typeof(UserConfig), "x");
            // Builds x => x.ShowViewsInUI from the getter and hands it with DisplayViews to
            // UserConfig.SetProperty; if that getter is renamed, GetMethod returns null and
            // Expression.Property throws.
            UserConfig.SetProperty(Expression.Lambda<System.Func<UserConfig, bool>>(Expression.Property(x, typeof(UserConfig).GetMethod("get_ShowViewsInUI")), x), DisplayViews);
        }
    }
}
