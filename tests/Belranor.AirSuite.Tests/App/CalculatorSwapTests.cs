using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.App.Calculators.Controls.Main;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Models.Calculators;
using Belranor.AirSuite.Tests.Service;
using Xunit;

namespace Belranor.AirSuite.Tests.App
{
    /// <summary>
    /// Switching a calculator's direction on the calculators page.
    /// </summary>
    public class CalculatorSwapTests
    {
        /// <summary>
        /// The list reports the swapped-out calculator as removed; the list control and the page
        /// (RemoveCalculatorAsync) delete what is reported, and the swapped one is saved on its next
        /// change. Reloaded, the project holds the swapped calculator alone.
        /// </summary>
        [Fact]
        public async Task DirectionSwap_LeavesOneCalculatorAfterReload()
        {
            var project = CalculatorTests.StoredProject(7, 8);
            var factory = CalculatorTests.Factory();
            using (var unitOfWork = new UnitOfWork(new BelranorDataContext()))
            {
                var service = new CalculatorService(unitOfWork);
                var list = new SelectedCalculatorsViewModel();
                var deletes = new List<Task>();
                list.Calculators.CollectionChanged += (s, e) =>
                {
                    if (e.Action == NotifyCollectionChangedAction.Remove) deletes.Add(service.DeleteAsync(((ICalculator)e.OldItems[0]).GetCalculator()));
                };
                var stored = await service.SaveAsync(Of(project, await factory.InitializeAsync(CalculatorTypes.StorageSizingKnownFlowCfm)));
                list.AddCalculator(await factory.InitializeAsync(stored));

                list.ChangeSelectedCalculatorType("Storage Sizing Known Event Volume - Cubic Feet");
                await Task.WhenAll(deletes);
                await service.SaveAsync(Of(project, list.SelectedCalculator));
            }

            using (var context = new BelranorDataContext())
            {
                Assert.Equal((int)CalculatorTypes.StorageSizingKnownVolumneCfm, context.Calculators.Single(x => x.ProjectId == project.Id).CalculatorTypeId);
            }
        }

        /// <summary>
        /// The entity the page saves for a new calculator: it and its rows stamped with the project.
        /// </summary>
        private static Calculator Of(Project project, ICalculator calculator)
        {
            var entity = calculator.GetCalculator();
            entity.ProjectId = project.Id;
            foreach (var row in entity.Inputs) row.ProjectId = project.Id;
            foreach (var row in entity.Outputs) row.ProjectId = project.Id;
            return entity;
        }
    }
}
