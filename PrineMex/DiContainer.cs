using System;
using Microsoft.Extensions.DependencyInjection;

namespace PrineMex
{
    /// <summary>
    /// The service's container for the classes that are not handed their services.
    /// </summary>
    public static class DiContainer
    {
        public static IServiceProvider Provider { get; private set; }

        public static void SetProvider(IServiceProvider provider)
        {
            Provider = provider;
        }

        public static T GetInstance<T>()
        {
            return Provider.GetRequiredService<T>();
        }
    }
}
