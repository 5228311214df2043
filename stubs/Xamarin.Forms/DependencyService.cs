// Stand-in for Xamarin.Forms.DependencyService: a registry of platform services.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    public static class DependencyService
    {
        static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static void Register<T>(T implementation) where T : class
        {
            services[typeof(T)] = implementation;
        }

        public static T Get<T>() where T : class
        {
            return services.TryGetValue(typeof(T), out object s) ? (T)s : null;
        }
    }
}
