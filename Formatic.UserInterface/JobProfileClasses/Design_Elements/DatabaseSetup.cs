/*
 * Runs once before any test in this assembly, through the AssemblyInitialize hook, deploying the
 * database project and then generating data into it.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.VisualStudio.TeamSystem.Data.UnitTesting;

namespace Formatic.UserInterface.JobProfileClasses.Design_Elements
{
    [TestClass]
    public class DatabaseSetup
    {        
        [AssemblyInitialize]
        public static void IntializeAssembly(TestContext ctx)
        {
            DatabaseTestClass.TestService.DeployDatabaseProject();
            DatabaseTestClass.TestService.GenerateData();
        }
    }
}
