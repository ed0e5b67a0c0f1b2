using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Reqnroll;
using Reqnroll.MSTest.ReqnrollPlugin;

#pragma warning disable
[GeneratedCode("Reqnroll", "2.4.1")]
[TestClass]
public class FENVAVEL_Echo_Configuration_MSTestAssemblyHooks
{
    [AssemblyInitialize]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static async Task AssemblyInitializeAsync(TestContext testContext)
    {
        var currentAssembly = typeof(FENVAVEL_Echo_Configuration_MSTestAssemblyHooks).Assembly;
        var msTestContainerBuilder = new MsTestContainerBuilder(testContext);
        try
        {
            await TestRunnerManager.OnTestRunStartAsync(currentAssembly, msTestContainerBuilder);
        }
        catch (Exception ex)
        {
            throw new AggregateException(ex);
        }
    }
    
    [AssemblyCleanup]
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static async Task AssemblyCleanupAsync()
    {
        var currentAssembly = typeof(FENVAVEL_Echo_Configuration_MSTestAssemblyHooks).Assembly;
        await TestRunnerManager.OnTestRunEndAsync(currentAssembly);
    }
}
#pragma warning restore
#line hidden
