using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

internal interface ITree<TNode, TItem>
{
    TNode GetRoot();
    void AddChild(TNode node, ItemsChangedArgs<TItem> args);
    void SetItems(ICollection<TItem> items);
    void Remove(TNode node);
}
