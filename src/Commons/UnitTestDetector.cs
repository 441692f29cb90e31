/*
 * Decides once, when the type is first used, whether the Visual Studio unit test framework
 * assembly is loaded in the current application domain.
 */
using System;
using System.Linq;

namespace BpDownloader.Commons
{
    public static class UnitTestDetector
    {
        static UnitTestDetector()
        {
            var testAssemblyName = "Microsoft.VisualStudio.QualityTools.UnitTestFramework";

            // Only assemblies loaded at this moment count; one loaded later does not change the
            // cached answer.
            IsInUnitTest = AppDomain.CurrentDomain.GetAssemblies().Any(a =>
                a.FullName.StartsWith(testAssemblyName));
        }

        /// <summary>
        /// テストメソッドから呼び出されているか
        /// </summary>
        public static bool IsInUnitTest { get; private set; }
    }
}
