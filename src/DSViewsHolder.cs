/*
 * Keeps the shown views in a stack whose top is the current view that front-end calls target. A
 * non-modal view replaces all the others, while a modal view is pushed above the ones it covers.
 */
using System.Collections.Generic;
using System.Linq;

namespace DSWebAppFramework.Common
{
    public class DSViewsHolder
    {
        Stack<DSView> views;

        public DSViewsHolder()
        {
            this.views = new Stack<DSView>();
        }

        public void Add(DSView view)
        {
            if (!view.Modal)
            {
                this.views.Clear();
            }
            this.views.Push(view);
        }

        public void Remove(DSView view)
        {
            // Enumerating a stack runs top to bottom, so the list is reversed before rebuilding.
            // With top C, B, A, removing B gives [C, A], reversed to [A, C], and pushing those
            // leaves C on top. Only the first match is removed; a view that is not present changes
            // nothing.
            List<DSView> remaining = this.views.ToList();
            remaining.Remove(view);
            remaining.Reverse();
            this.views = new Stack<DSView>(remaining);
        }

        public DSView Current
        {
            get 
            {
                return this.views.Count > 0 ? this.views.Peek() : null;
            }
        }
    }
}
