/*
 * Binary min-heap of ValidationContext nodes ordered by Get_cost, stored in a list but addressed
 * by 1-based positions, so position p has parent p/2 and children 2p and 2p+1. Every swap also
 * calls Set_index with the node's 0-based slot, which lets SiftUp find a node whose cost has
 * changed. Push only appends, so the order holds once Heapify has run; Pop then removes the
 * cheapest node and restores order by sifting the moved tail node down.
 */
using System;
using System.Collections.Generic;

internal sealed class MinHeap {
  private int count;
  private List<ValidationContext> nodes = new List<ValidationContext>();

  public MinHeap() {
    count = 0;
  }

  public void Reset() {
    var @this = this;
    @this.count = 0;

    @this.nodes.Clear();
    @this.nodes.Capacity = 10;
  }

  public void Push(ValidationContext node) {
    var @this = this;
    var nodes = @this.nodes;
    var count = @this.count;

    nodes.Add(node);
    node.Set_index(count);
    @this.count++;
  }

  /** Pop the best node off the heap, removing it from the heap. */

  public ValidationContext Pop() {
    var @this = this;
    var nodes = @this.nodes;
    var count = @this.count;

    // An empty heap throws here because nodes[0] is read; with one node the root and the tail are
    // the same node, so it is removed and the count drops to zero.
    var oldBestChild = nodes[0];
    var oldBestNode = nodes[count - 1];

    nodes[0] = oldBestNode;
    nodes[0].Set_index(0);

    // Removing the tail after copying it to the root keeps the list contiguous without shifting
    // any elements.
    nodes.RemoveAt(count - 1);

    @this.count = count - 1;
    if (@this.count >= 1) {
      @this.SiftDown(1);
    }

    return oldBestChild;
  }

  /** Update a nodes cost in the heap. */

  public void SiftUp(ValidationContext node) {
    var @this = this;
    // Converts the 0-based stored index to a 1-based position; e.g. index 4 is position 5, whose
    // parent is 2.
    var position = node.Get_index() + 1;
    var parent = @this.Parent(position);

    var nodes = @this.nodes;

    // A node cheaper than its parent bubbles up, swapping and re-indexing both, until it reaches
    // the root or a parent that costs no more; otherwise it is sifted down in case its cost rose.
    if (position != 1 && nodes[parent - 1].Get_cost() > nodes[position - 1].Get_cost()) {
      do {
        var nodeMaybe = nodes[parent - 1];

        nodes[parent - 1] = nodes[position - 1];
        nodes[position - 1] = nodeMaybe;

        nodes[parent - 1].Set_index(parent - 1);
        nodes[position - 1].Set_index(position - 1);

        // Returning at the root avoids Parent(1) = 0, which would make the loop test read
        // nodes[-1].
        if (parent == 1) {
          return;
        }

        position = parent;
        parent = @this.Parent(position);
      } while (nodes[parent - 1].Get_cost() > nodes[position - 1].Get_cost());

      return;
    }

    @this.SiftDown(position);
  }

  /** Build the heap. */

  public void Heapify() {
    var @this = this;
    var count = @this.count;

    // Only positions count/2 down to 1 have children; e.g. count 7 sifts positions 3, 2, then 1.
    for (var start = count / 2; start >= 1; start--) {
      @this.SiftDown(start);
    }

    var hasOveredWork = count > 100000;
    if (hasOveredWork) {
      System.GC.Collect();
    }
  }

  /** Inspect the heaps structure for errors. */

  public void Verify() {
    var @this = this;
    @this.VerifyFrom(1);
  }

  /// <summary>Returns true if heap is empty, else false.</summary>
  public bool IsEmpty() {
    var @this = this;
    var count = @this.count;

    var heapIsEmpty = count < 1;
    return heapIsEmpty;
  }

  /// <summary>
  /// Recursively checks that each stored index matches its slot and that no existing child costs
  /// less than its parent, throwing otherwise; an empty heap throws on the first read.
  /// </summary>
  private void VerifyFrom(int start) {
    var @this = this;
    var nodes = @this.nodes;

    var startNode = nodes[start - 1];
    if (startNode.Get_index() != start - 1) {
      var exceptionHeap = new Exception("exception_heap");
      throw exceptionHeap;
    }

    var _left = @this.LeftChild(start);
    var _right = @this.RightChild(start);

    var count = @this.count;

    if (_left <= count) {
      var nodeLeft = nodes[_left - 1];
      var nodeStart = nodes[start - 1];
      if (nodeLeft.Get_cost() < nodeStart.Get_cost()) {
        var exceptionHeap = new Exception("exception_heap");
        throw exceptionHeap;
      }

      @this.VerifyFrom(_left);
    }

    if (_right <= count) {
      var nodeRight = nodes[_right - 1];
      var nodeStart = nodes[start - 1];
      if (nodeRight.Get_cost() < nodeStart.Get_cost()) {
        var exceptionHeap = new Exception("exception_heap");
        throw exceptionHeap;
      }

      @this.VerifyFrom(_right);
    }
  }

  private int Parent(int start) {
    var position = start;
    var distBase2 = position / 2;

    return distBase2;
  }

  private int LeftChild(int start) {
    var factor = 2;
    return factor * start;
  }

  private int RightChild(int start) {
    var factor = 2;
    return factor * start + 1;
  }

  /// <summary>
  /// Swaps downward with the cheaper child while that child is strictly cheaper; when the children
  /// tie the left one wins, and a parent of equal cost stays put.
  /// </summary>
  private void SiftDown(int start) {
    var @this = this;
    var viableIter = start;
    do {
      var clsLeft = @this.LeftChild(viableIter);
      var clsRight = @this.RightChild(viableIter);

      var selectI = viableIter;
      var count = @this.count;

      if (clsLeft <= count) {
        var clsSelectLeftNode = @this.nodes[clsLeft - 1];
        var clsSelectedNode = @this.nodes[selectI - 1];
        if (clsSelectLeftNode.Get_cost() < clsSelectedNode.Get_cost()) {
          selectI = clsLeft;
        }
      }

      if (clsRight <= count) {
        var clsSelectRightNode = @this.nodes[clsRight - 1];
        var nodes = @this.nodes;
        var clsSelectedNode = nodes[selectI - 1];

        if (clsSelectRightNode.Get_cost() < clsSelectedNode.Get_cost()) {
          selectI = clsRight;
        }
      }

      if (selectI == viableIter) {
        break;
      }

      var swapNode = @this.nodes[viableIter - 1];
      @this.nodes[viableIter - 1] = @this.nodes[selectI - 1];
      @this.nodes[selectI - 1] = swapNode;

      @this.nodes[viableIter - 1].Set_index(viableIter - 1);
      @this.nodes[selectI - 1].Set_index(selectI - 1);

      viableIter = selectI;
    } while (true);
  }
}
