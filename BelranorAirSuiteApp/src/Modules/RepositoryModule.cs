using System;
using System.Linq;
using System.Reflection;
using Autofac;
using Module = Autofac.Module;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Repository.Interfaces;

namespace Belranor.AirSuite.App.Modules
{
    public class RepositoryModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Resolving the concrete BelranorDataContext gives a new context each time. This
            // differs from the per-scope DbContext registration in ContextModule.
            builder.RegisterType<BelranorDataContext>().InstancePerDependency();

            builder.RegisterAssemblyTypes(Assembly.Load("Belranor.AirSuite.Repository"))
                .Where(t => t.Name.EndsWith("Repository"))
                .AsImplementedInterfaces().InstancePerLifetimeScope();

            // Unit-of-work types get Autofac's default lifetime: a new instance per resolve.
            builder.RegisterAssemblyTypes(Assembly.Load("Belranor.AirSuite.Repository"))
                .Where(t => t.Name.EndsWith("UnitOfWork"))
                .AsImplementedInterfaces();

        }
    }
}
