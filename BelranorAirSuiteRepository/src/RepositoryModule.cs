using System.Reflection;
using Autofac;
using Belranor.AirSuite.Repository.Data;
using Module = Autofac.Module;

namespace Belranor.AirSuite.Repository
{
    /// <summary>
    /// Wires the data context and every repository and unit-of-work type in this assembly into the
    /// container.
    /// </summary>
    public class RepositoryModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // A fresh context per dependency, so each repository resolved in a scope gets its own
            // change tracker.
            builder.RegisterType<BelranorDataContext>().InstancePerDependency();

            // Automatically register services and interfaces for all Repository classes
            builder.RegisterAssemblyTypes(Assembly.Load("Belranor.AirSuite.Repository"))
                .Where(t => t.Name.EndsWith("Repository"))
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();

            // Automatically register services and interfaces for all Unit Of Work classes
            builder.RegisterAssemblyTypes(Assembly.Load("Belranor.AirSuite.Repository"))
                .Where(t => t.Name.EndsWith("UnitOfWork"))
                .AsImplementedInterfaces();
        }
    }
}
