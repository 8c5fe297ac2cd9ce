/*
 * Declares the contracts for box comments. A service API works on comments by EntityId or by a
 * long project id, and the comment object exposes its state as getter and setter method pairs. A
 * composer picks a file and location model before a comment is created, and a panel reads clash
 * tests and their results.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Comments.Models.Clash;

public interface IBoxCommentApi
{
    List<IBoxComment> GetBoxComments();
    IBoxComment GetBoxComment(EntityId id);
    List<IBoxFolder> GetBoxCommentTypes();
    List<CommentAttachment> GetCommentAttachments(long projectId);
    IFlagSettings GetCommentSettings(long projectId);
    CommentSource GetCommentSource();
    IBoxComment CreateBoxComment();
    CommentFilter GetCommentFilter();
    /// <summary>
    /// Returns an EntityId, so callers get an id back from the update rather than relying only on
    /// the one they passed in.
    /// </summary>
    EntityId UpdateBoxComment(EntityId id, string value);
    void DeleteBoxComment(EntityId id);
    SubmitResult SubmitCommentItems(long projectId, List<CommentItem> items);
    AssigneeResult SetCommentAssignees(long projectId, List<Assignee> assignees);
    void SaveCommentDetails(EntityId id, CommentDetails details, List<CommentDetailEntry> entries, long projectId);
    CommentHistory GetCommentHistory(EntityId id, List<HistoryQuery> queries);
    CommentLinks GetCommentLinks(EntityId id, List<long> ids);
}

public interface IBoxComment
{
    EntityId GetCommentId();
    void SetCommentId(EntityId id);
    string Name { get; set; }
    string GetDescription();
    void SetDescription(string description);
    bool GetIsOpen();
    void SetIsOpen(bool value);
    bool GetIsPinned();
    void SetIsPinned(bool value);
    bool GetIsHidden();
    void SetIsHidden(bool value);
    /// <summary>
    /// Nullable long, so null is a separate state from any id, including zero; GetParentId works
    /// the same way.
    /// </summary>
    long? GetAssigneeId();
    void SetAssigneeId(long? id);
    List<ModuleId> GetAttachments();
    void SetAttachments(List<ModuleId> attachments);
    long? GetParentId();
    void SetParentId(long? id);
    bool GetIsComplete();
    void SetIsComplete(bool value);
}

internal interface IBoxCommentComposer
{
    void SelectFile(string fileName);
    void SelectModel(BoxCommentLocationModel model);
    BoxCommentLocationModel GetModel();
    string GetScreenShot();
    bool CanCreate();
}

internal interface IClashTestPanel
{
    List<ClashTestReferenceModel> GetClashTests();
    void SelectClashTest();
    ClashTestModel GetClashTestMetaData(string testId);
    /// <summary>
    /// Results come back in pages: skip counts the entries to pass over and take caps how many are
    /// returned.
    /// </summary>
    List<ClashResultModel> GetBatchClashResult(string testId, int skip, int take);
    void OpenImportClashWindow(string testId, string name);
}
