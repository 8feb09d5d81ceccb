using System;

namespace ZENVAREL.Services
{
    /// <summary>
    /// The program's services, for the code that has no site to ask.
    /// </summary>
    public static class AppServices
    {
        public static IServiceProvider Provider { get; set; }

        public static T GetService<T>() where T : class
        {
            return Provider.GetService<T>();
        }
    }
}
