/*
 * Generic contract over a view type and an element identifier type: get and update a view, set the
 * selection from a set of identifiers, and set a view's orientation.
 */
using System.Collections.Generic;

namespace PluginCore.Interfaces
{
    public interface IViewManager<TView, TIdentifier>
    {
        TView GetView();
        void UpdateView(TView view, EventHandlerArgument<TIdentifier> args);
        void SetSelection(ICollection<TIdentifier> args);
        void SetOrientation(TView view);
    }
}
