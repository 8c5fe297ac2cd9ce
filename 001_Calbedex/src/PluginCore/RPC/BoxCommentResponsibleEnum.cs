/*
 * Comment responsibility codes 0 to 3, where Global is 0 and so is the default.
 */
namespace PluginCore.RPC
{
    public enum BoxCommentResponsibleEnum
    {
        Global = 0,

        Request = 1,

        CommunicationChannel = 2,

        ReviewPackage = 3,
    }
}
