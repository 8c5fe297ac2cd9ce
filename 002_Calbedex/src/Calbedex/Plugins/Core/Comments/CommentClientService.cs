namespace Calbedex.Plugins.Core.Comments
{
    using Calbedex.Plugins.Core.Shared.Services;

    /// <summary> Service for describing the Comment client service. </summary>
    internal class CommentClientService : BaseClientService
    {
        /// <summary>
        /// Taken from the class name, so renaming the class changes this identifier.
        /// </summary>
        public override string ClientServiceNamespace => nameof(CommentClientService);
    }
}
