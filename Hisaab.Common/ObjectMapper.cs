using System.Collections.Generic;
using AutoMapper;

namespace Hisaab.Common
{
    /// <summary>
    /// Maps objects through the static AutoMapper configuration built from every profile added so
    /// far. A null source maps to null.
    /// </summary>
    public static class ObjectMapper
    {
        private static readonly List<Profile> Profiles = new List<Profile>();

        /// <summary>
        /// Adds a profile and rebuilds the configuration from all profiles, then checks that every
        /// destination member is mapped or ignored.
        /// </summary>
        public static void AddProfile(Profile profile)
        {
            Profiles.Add(profile);
            Mapper.Reset();
            Mapper.Initialize(configuration => Profiles.ForEach(configuration.AddProfile));
            Mapper.AssertConfigurationIsValid();
        }

        public static TDestination Map<TSource, TDestination>(this TSource source)
        {
            return Mapper.Map<TSource, TDestination>(source);
        }
    }
}
