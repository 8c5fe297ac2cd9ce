/*
 * Plain record for one task link: its comment ID, title, type text, linked flag, description,
 * status and usage kind.
 */
using System;

namespace PluginCore.RPC
{
  public class WEB_TaskLinkItem
  {
    public int CommentID { get; set; }

    public string Title { get; set; }

    public string Type { get; set; }

    public bool Linked { get; set; }

    public string Description { get; set; }

    public string Status { get; set; }

    public CommentTypeUsageEnum TypeUsage { get; set; }
  }
}
