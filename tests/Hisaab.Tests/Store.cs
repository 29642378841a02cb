using Hisaab.Business.Mapping;
using Hisaab.Client.Mapping;
using Hisaab.Common;
using Hisaab.Data.InMemory;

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
    }
}
