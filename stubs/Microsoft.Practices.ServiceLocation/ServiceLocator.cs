// Stand-in for Microsoft.Practices.ServiceLocation (Common Service Locator): the ambient locator the application
// sets with SetLocatorProvider and asks with ServiceLocator.Current.GetInstance<T>().
using System;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator : IServiceProvider
    {
        TService GetInstance<TService>();
    }

    public delegate IServiceLocator ServiceLocatorProvider();

    public static class ServiceLocator
    {
        private static ServiceLocatorProvider currentProvider;

        /// <summary>The locator the provider gives; without a provider there is none to ask.</summary>
        public static IServiceLocator Current
        {
            get
            {
                if (currentProvider == null)
                    throw new InvalidOperationException("ServiceLocationProvider must be set.");
                return currentProvider();
            }
        }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider)
        {
            currentProvider = newProvider;
        }
    }
}
