// Small working replacement of the Rhino.Mocks mocking library (the repository of strict class mocks),
// built on Castle.Core's DynamicProxy.
using System;
using System.Collections.Generic;
using System.Text;
using Castle.DynamicProxy;

namespace Rhino.Mocks
{
    /// <summary>
    /// Creates strict class mocks. In record mode (the start) each call on a mock's virtual member becomes
    /// an expectation, returning the value given with Expect.Call(...).Return(...). After ReplayAll a call
    /// matching an unmet expectation (same mock, method and equal arguments) returns its value; any other
    /// call throws ExpectationViolationException. VerifyAll throws when an expectation was not met or an
    /// unexpected call was made.
    /// </summary>
    public class MockRepository
    {
        [ThreadStatic]
        private static Expectation s_lastRecorded;

        private static readonly ProxyGenerator s_generator = new ProxyGenerator();

        private readonly List<Expectation> m_expectations = new List<Expectation>();
        private readonly List<string> m_violations = new List<string>();
        private bool m_bReplaying;
        private bool m_bCreating;

        public T CreateMock<T>() where T : class
        {
            m_bCreating = true;
            try
            {
                return (T)s_generator.CreateClassProxy(typeof(T), new MockInterceptor(this));
            }
            finally
            {
                m_bCreating = false;
            }
        }

        public void ReplayAll()
        {
            m_bReplaying = true;
        }

        public void VerifyAll()
        {
            StringBuilder message = new StringBuilder();
            foreach (string violation in m_violations)
            {
                message.AppendLine(violation);
            }
            foreach (Expectation expectation in m_expectations)
            {
                if (!expectation.Met)
                {
                    message.AppendLine("Expected call not made: " + expectation);
                }
            }
            if (message.Length > 0)
            {
                throw new ExpectationViolationException(message.ToString());
            }
        }

        internal static Expectation TakeLastRecorded()
        {
            Expectation expectation = s_lastRecorded;
            s_lastRecorded = null;
            if (expectation == null)
            {
                throw new InvalidOperationException("Expect.Call was given no recorded call on a mock (is the member virtual?)");
            }
            return expectation;
        }

        private void Intercept(IInvocation invocation)
        {
            if (m_bCreating || IsObjectMember(invocation))
            {
                // Calls made while the mock is being built, and the object basics, run as written.
                if (invocation.MethodInvocationTarget != null && !invocation.MethodInvocationTarget.IsAbstract)
                {
                    invocation.Proceed();
                }
                return;
            }

            if (!m_bReplaying)
            {
                Expectation recorded = new Expectation(invocation.Proxy, invocation.Method, invocation.Arguments);
                m_expectations.Add(recorded);
                s_lastRecorded = recorded;
                invocation.ReturnValue = DefaultOf(invocation.Method.ReturnType);
                return;
            }

            foreach (Expectation expectation in m_expectations)
            {
                if (!expectation.Met && expectation.Matches(invocation.Proxy, invocation.Method, invocation.Arguments))
                {
                    expectation.Met = true;
                    invocation.ReturnValue = expectation.ReturnValue;
                    return;
                }
            }
            string violation = "Unexpected call: " + Expectation.Describe(invocation.Method, invocation.Arguments);
            m_violations.Add(violation);
            throw new ExpectationViolationException(violation);
        }

        private static bool IsObjectMember(IInvocation invocation)
        {
            string name = invocation.Method.Name;
            return invocation.Method.GetBaseDefinition().DeclaringType == typeof(object) &&
                   (name == "Equals" || name == "GetHashCode" || name == "ToString" || name == "Finalize");
        }

        private static object DefaultOf(Type type)
        {
            return (type.IsValueType && type != typeof(void)) ? Activator.CreateInstance(type) : null;
        }

        private class MockInterceptor : IInterceptor
        {
            private readonly MockRepository m_repository;

            public MockInterceptor(MockRepository repository)
            {
                m_repository = repository;
            }

            public void Intercept(IInvocation invocation)
            {
                m_repository.Intercept(invocation);
            }
        }
    }
}
