/*
 * Report data source that returns one calculator's saved outputs, using a short-lived data context
 * per call.
 */
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Calculators
{
    /// <summary>
    /// Report data source with one calculator's saved outputs.
    /// </summary>
    [DataObject]
    public class CalculatorOutputs
    {
        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<CalculatorOutput> Get(string calculatorId)
        {
            // new Guid throws FormatException for text that is not a Guid and
            // ArgumentNullException for null.
            var id = new Guid(calculatorId);
            using (var context = new BelranorDataContext())
            {
                // ToList runs the query before the using block disposes the context, so the
                // returned list does not depend on it.
                return context.Set<CalculatorOutput>().Where(x => x.CalculatorId == id).ToList();
            }
        }
    }
}
