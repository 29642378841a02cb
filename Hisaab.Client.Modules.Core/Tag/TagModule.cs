/*
 * Prism module that wires the tag screens into the shell. Initialize adds tag buttons, a ribbon
 * tab and a navigation view to named regions. It then registers four views in the Unity container
 * under the string constants below, so RequestNavigate can resolve them by those names.
 */
using Hisaab.Client.Modules.Core.Tag.View;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;

namespace Hisaab.Client.Modules.Core.Tag
{
    public class TagModule : IModule
    {
        public const string TagEditor = "TagEditor";
        public const string TagView = "Tag";
        public const string TagsView = "Tags";
        public const string ModuleName = "TagModule";
        public const string TagsTab = "TagsTab";

        public void Initialize()
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.RegisterViewWithRegion("HomeAddGroup", typeof(TagAddButton));
            regionManager.RegisterViewWithRegion("HomeListGroup", typeof(TagViewButton));
            regionManager.RegisterViewWithRegion("RibbonRegion", typeof(View.TagsTab));
            regionManager.RegisterViewWithRegion("NavigationRegion", typeof(TagNavigation));

            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            // Inside this class TagsTab and TagEditor name the constants, so the view types need
            // the View prefix. Registering as object under a name lets navigation find the view.
            container.RegisterType<object, View.TagsTab>(TagsTab);
            container.RegisterType<object, View.TagEditor>(TagEditor);
            container.RegisterType<object, View.TagsView>(TagsView);
            container.RegisterType<object, View.TagView>(TagView);
        }
    }
}
