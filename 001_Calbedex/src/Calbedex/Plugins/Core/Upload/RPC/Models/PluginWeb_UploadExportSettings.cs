/*
 * Takes settings that arrive in this object and copies the DisplayViews choice into the user's
 * configuration. HandleSettings does that copy; LogMessage is only stored here.
 */
using Calbedex.Plugins.Core.Config;
using System;
using System.Linq.Expressions;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_UploadExportSettings
    {
        string logMessage;
        bool displayViews;

        public string LogMessage { get => logMessage; set => logMessage = value; }
        public bool DisplayViews { get => displayViews; set => displayViews = value; }

        public void HandleSettings()
        {
            // Builds the expression u => u.ShowViewsInUI so that SetProperty receives the target
            // property as an expression.
            var val = Expression.Parameter(typeof(UserConfig));
            // The getter is found by its string name, so a renamed property gives a null method
            // and Expression.Property throws.
            UserConfig.SetProperty(Expression.Lambda<Func<UserConfig, bool>>(Expression.Property(val, typeof(UserConfig).GetMethod("get_ShowViewsInUI")), val), DisplayViews);
        }
    }
}
