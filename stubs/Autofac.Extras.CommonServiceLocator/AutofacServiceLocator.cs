// Stand-in for the package Autofac.Extras.CommonServiceLocator (not served here), holding only what
// the App uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ServiceLocation;

namespace Autofac.Extras.CommonServiceLocator
{
    /// <summary>
    /// Serves the common service locator from an Autofac container: a key resolves a named
    /// registration, and all instances resolve as IEnumerable of the service type.
    /// </summary>
    public class AutofacServiceLocator : ServiceLocatorImplBase
    {
        private readonly IComponentContext _container;

        public AutofacServiceLocator(IComponentContext container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return key != null ? _container.ResolveNamed(key, serviceType) : _container.Resolve(serviceType);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            var enumerableType = typeof(IEnumerable<>).MakeGenericType(serviceType);
            return ((IEnumerable)_container.Resolve(enumerableType)).Cast<object>();
        }
    }
}
