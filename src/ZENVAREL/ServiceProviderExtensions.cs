using System;

namespace ZENVAREL
{
    /// <summary>
    /// Typed access to the services of a provider (a site, a source, the program).
    /// </summary>
    public static class ServiceProviderExtensions
    {
        public static T GetService<T>(this IServiceProvider Provider) where T : class
        {
            return Provider?.GetService(typeof(T)) as T;
        }

        /// <summary>
        /// Runs the action only when the provider holds the service.
        /// </summary>
        public static void Optionally<T>(this IServiceProvider Provider, Action<T> fnAction) where T : class
        {
            T Service = Provider.GetService<T>();
            if (Service != null)
            {
                fnAction(Service);
            }
        }
    }
}
