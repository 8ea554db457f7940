/*
 * Defines one database unit test that runs three script actions in order: pre-test, test and
 * post-test. InitializeComponent, called from the constructor, builds the action holder and sets
 * all three actions to null, so the test as shown hands null actions to TestService.Execute.
 * Per-test setup and cleanup are passed on to the DatabaseTestClass base.
 */
namespace Formatic.UserInterface.JobProfileClasses.Design_Elements {
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.VisualStudio.TeamSystem.Data.UnitTesting;
using System.Diagnostics;
using System.Data.Common;

[TestClass()]
public class DatabaseUnitTest1 : DatabaseTestClass {
    
    private DatabaseTestActions DatabaseTest1Data;
    
    public DatabaseUnitTest1() {
        this.InitializeComponent();
    }
    
    [TestInitialize()]
    public void TestInitialize() {
        base.InitializeTest();
    }
    
    [TestCleanup()]
    public void TestCleanup() {
        base.CleanupTest();
    }

    [TestMethod()]
    public void DatabaseTest1() {
        DatabaseTestActions testActions = this.DatabaseTest1Data;
        // Execute the pre-test script
        System.Diagnostics.Trace.WriteLineIf((testActions.PretestAction != null), "Executing pre-test script...");
        // Each script gets an empty parameter array, so none of them is given parameters.
        DbParameter[] pretestParameters = new DbParameter[0];
        DatabaseUnitTest1.TestService.Execute(this.PrivilegedContext, this.PrivilegedContext, testActions.PretestAction, pretestParameters);
        // Execute the test script
        System.Diagnostics.Trace.WriteLineIf((testActions.TestAction != null), "Executing test script...");
        DbParameter[] testParameters = new DbParameter[0];
        // Only the main test script runs under ExecutionContext; the pre-test and post-test
        // scripts use PrivilegedContext for both arguments.
        DatabaseUnitTest1.TestService.Execute(this.ExecutionContext, this.PrivilegedContext, testActions.TestAction, testParameters);
        // Execute the post-test script
        System.Diagnostics.Trace.WriteLineIf((testActions.PosttestAction != null), "Executing post-test script...");
        DbParameter[] posttestParameters = new DbParameter[0];
        DatabaseUnitTest1.TestService.Execute(this.PrivilegedContext, this.PrivilegedContext, testActions.PosttestAction, posttestParameters);
    }

    private void InitializeComponent() {
            this.DatabaseTest1Data = new Microsoft.VisualStudio.TeamSystem.Data.UnitTesting.DatabaseTestActions();
            this.DatabaseTest1Data.PosttestAction = null;
            this.DatabaseTest1Data.PretestAction = null;
            this.DatabaseTest1Data.TestAction = null;
    }
}
}
