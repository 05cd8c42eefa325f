// Stand-in for PlayFab's UUnit test framework: finds the test methods ([UUnitTest], found by name) of every concrete UUnitTestCase and runs them one a call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PlayFab.UUnit
{
    public abstract class UUnitTestCase
    {
        public virtual void SetUp() { }
        public virtual void TearDown() { }
    }

    public class UUnitTestResults
    {
        public int run, passed, failed;
        public readonly List<string> failures = new List<string>();

        public string Summary()
        {
            string s = run + " tests run, " + passed + " passed, " + failed + " failed";
            foreach (string f in failures) s += "\n" + f;
            return s;
        }
    }

    public class UUnitTestSuite
    {
        readonly List<KeyValuePair<Type, MethodInfo>> tests = new List<KeyValuePair<Type, MethodInfo>>();
        readonly UUnitTestResults results = new UUnitTestResults();
        int next;

        static IEnumerable<Type> TypesOf(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        // The attribute lives in the game's assembly, so it is matched by name.
        static bool IsTest(MethodInfo m)
        {
            return m.GetCustomAttributesData().Any(d => d.AttributeType.Name == "UUnitTestAttribute");
        }

        public void FindAndAddAllTestCases(Type testCaseType)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (Type t in TypesOf(a).Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && testCaseType.IsAssignableFrom(t)).OrderBy(t => t.FullName))
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (m.GetParameters().Length == 0 && IsTest(m)) tests.Add(new KeyValuePair<Type, MethodInfo>(t, m));
        }

        /// Runs the next test (an exception fails it); true once none is left.
        public bool RunOneTest()
        {
            if (next < tests.Count)
            {
                KeyValuePair<Type, MethodInfo> test = tests[next++];
                results.run++;
                try
                {
                    UUnitTestCase tc = (UUnitTestCase)Activator.CreateInstance(test.Key, true);
                    tc.SetUp();
                    try { test.Value.Invoke(tc, null); }
                    finally { tc.TearDown(); }
                    results.passed++;
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                    results.failed++;
                    results.failures.Add(test.Key.Name + "." + test.Value.Name + ": " + e.Message);
                }
            }
            return next >= tests.Count;
        }

        public UUnitTestResults GetResults() { return results; }
    }
}
