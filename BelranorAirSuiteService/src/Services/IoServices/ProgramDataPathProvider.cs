/*
 * Returns the app domain's "DataDirectory" value as a string; ToString throws
 * NullReferenceException if that value was never set.
 */
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;
using System;

namespace Belranor.AirSuite.Service.Services.IoServices
{
    public class ProgramDataPathProvider : IProgramDataPathProvider
    {
        public string GetBasePath()
        {
            return AppDomain.CurrentDomain.GetData("DataDirectory").ToString();
        }
    }
}
