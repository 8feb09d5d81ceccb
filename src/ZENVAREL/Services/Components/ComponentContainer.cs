using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ZENVAREL.Services.Components
{
    /// <summary>
    /// A component container whose sites answer from a service container.
    /// </summary>
    public class ComponentContainer : Container
    {
        private readonly ServiceContainer m_Services = new ServiceContainer();

        public IServiceContainer Services
        {
            get { return m_Services; }
        }

        protected override object GetService(Type Service)
        {
            return base.GetService(Service) ?? m_Services.GetService(Service);
        }
    }
}
