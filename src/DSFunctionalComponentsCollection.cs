/*
 * Holds functional components in a set and finds one by runtime class name, the part before the
 * dot in a front-end method name.
 */
using System.Collections.Generic;
using System.Linq;

namespace DSWebAppFramework.Common
{
    public class DSFunctionalComponentsCollection
    {
        HashSet<DSFunctionalComponent> components;
        public DSFunctionalComponentsCollection()
        {
            this.components = new HashSet<DSFunctionalComponent>();
        }

        public void Add(DSFunctionalComponent component)
        {
            // Adding the same component again has no effect, because the set keeps one entry.
            this.components.Add(component);
        }

        public void Remove(DSFunctionalComponent component)
        {
            this.components.Remove(component);
        }

        public DSFunctionalComponent Get(string name)
        {
            // Matches the short type name without namespace. Returns null when nothing matches,
            // and any one of them when several types share a name.
            return this.components.FirstOrDefault(x => x.GetType().Name == name);
        }
    }
}
