/*
 * Session over an environment that exposes its content, viewer context, selection and history. The
 * add_/remove_ pairs subscribe and unsubscribe handlers for the change, load and save events.
 * Items can be attached or detached one at a time, or all detached at once.
 */
using System;

public interface IModelSession : IEnvironmentInfo
{
    SessionContent GetContent();
    IProjectContext GetViewer();
    PathNormalizer GetSelection();
    History GetHistory();
    void add_Changed(EventHandler<SelectionChangedArgs> handler);
    void remove_Changed(EventHandler<SelectionChangedArgs> handler);
    void add_Loaded(EventHandler<EventArgs> handler);
    void remove_Loaded(EventHandler<EventArgs> handler);
    void add_Saved(EventHandler<SaveEventArgs> handler);
    void remove_Saved(EventHandler<SaveEventArgs> handler);
    void Dispose();
    void Attach(Item item);
    void Detach(Item item);
    void DetachAll();
}
