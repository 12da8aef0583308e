/*
 * Declares how components are registered and removed; DSBaseWindow implements it.
 */
namespace DSWebAppFramework.Common
{
    public interface IDSFunctionalComponentCollection
    {
        void RegisterFunctionalComponent(DSFunctionalComponent component);
        void RemoveFunctionalComponent(DSFunctionalComponent component);
    }
}
