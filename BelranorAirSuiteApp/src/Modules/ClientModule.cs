/*
 * Loads the client assembly by name when the container is built. Its "Client", "Cache" and
 * "Service" types are registered under their interfaces as single instances for the container's
 * lifetime.
 */
using System;
using System.Linq;
using Autofac;
using Module = Autofac.Module;
using System.Reflection;

namespace Belranor.AirSuite.App.Modules
{
    public class ClientModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterAssemblyTypes(Assembly.Load("Belranor.AirSuite.Client"))
                .Where(t => t.Name.EndsWith("Client") || t.Name.EndsWith("Cache") || t.Name.EndsWith("Service"))
                .AsImplementedInterfaces()
                .SingleInstance();
        }


    }
}
