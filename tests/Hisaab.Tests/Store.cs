using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Hisaab.Business.Mapping;
using Hisaab.Client.Mapping;
using Hisaab.Common;
using Hisaab.Data.InMemory;
using Xunit;

// The service locator and the mapping configuration are static, as in the program: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A new in-memory store per test, with the program's two mapping profiles added once, as
    /// App.OnStartup does.
    /// </summary>
    public static class Store
    {
        static Store()
        {
            ObjectMapper.AddProfile(new ClientBusinessMapping());
            ObjectMapper.AddProfile(new BusinessMapping());
        }

        public static InMemoryDatabase Create()
        {
            return new InMemoryDatabase();
        }

        /// <summary>
        /// Serves the given objects to the classes that ask the service locator, as the program's
        /// container does.
        /// </summary>
        public static void Serve(params object[] services)
        {
            var locator = new Locator { Services = services };
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        private class Locator : ServiceLocatorImplBase
        {
            public object[] Services;

            protected override object DoGetInstance(Type serviceType, string key)
            {
                return Services.First(serviceType.IsInstanceOfType);
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                return Services.Where(serviceType.IsInstanceOfType);
            }
        }
    }
}
