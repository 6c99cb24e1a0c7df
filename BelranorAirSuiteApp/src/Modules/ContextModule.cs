/*
 * Autofac module that binds Entity Framework's DbContext to the repository's concrete context when
 * added to a container builder.
 */
using Autofac;
using Module = Autofac.Module;
using Belranor.AirSuite.Repository.Data;
using System.Reflection;

namespace Belranor.AirSuite.App.Modules
{
    public class ContextModule : Module
    {
        /// <summary>
        /// Because only As(DbContext) is given, resolving BelranorDataContext by its own type
        /// fails; callers must ask for DbContext.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Resolving DbContext yields one BelranorDataContext shared within each lifetime
            // scope.
            builder.RegisterType(typeof(BelranorDataContext))
                .As(typeof(System.Data.Entity.DbContext))
                .InstancePerLifetimeScope();
        }
    }
}
