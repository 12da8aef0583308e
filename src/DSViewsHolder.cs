using System.Collections.Generic;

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
            this.views.Pop();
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
