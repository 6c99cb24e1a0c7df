/*
 * Registers this assembly's types whose names end in "Wrapper" or "Factory" under their
 * interfaces, one instance per lifetime scope, and maps IDialogCoordinator to the dialog
 * coordinator.
 */
using System;
using System.Reflection;
using Autofac;
using Module = Autofac.Module;
using Autofac.Features.Scanning;
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.Modules
{
    public class AppModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterAssemblyTypes(typeof(AppModule).GetTypeInfo().Assembly)
                .Where(t => t.Name.EndsWith("Wrapper") || t.Name.EndsWith("Factory"))
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();

            // The lambda returns the same static instance on every resolve, so all consumers share
            // one coordinator.
            builder.Register((_) => DialogCoordinator.Instance).As<IDialogCoordinator>();
        }
    }
}
