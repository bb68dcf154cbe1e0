// Small working replacement of the Rhino.Mocks mocking library (one recorded call and its result).
using System;
using System.Collections;
using System.Reflection;

namespace Rhino.Mocks
{
    /// <summary>
    /// A call recorded on a mock: which mock, which method, the arguments, and the value to return.
    /// </summary>
    internal class Expectation
    {
        private readonly object m_mock;
        private readonly MethodInfo m_method;
        private readonly object[] m_arguments;

        public Expectation(object mock, MethodInfo method, object[] arguments)
        {
            m_mock = mock;
            m_method = method;
            m_arguments = (object[])arguments.Clone();
        }

        public object ReturnValue { get; set; }

        public bool Met { get; set; }

        public bool Matches(object mock, MethodInfo method, object[] arguments)
        {
            if (!ReferenceEquals(mock, m_mock) || method != m_method || arguments.Length != m_arguments.Length)
            {
                return false;
            }
            for (int i = 0; i < arguments.Length; i++)
            {
                if (!ArgumentEquals(m_arguments[i], arguments[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public override string ToString()
        {
            return Describe(m_method, m_arguments);
        }

        public static string Describe(MethodInfo method, object[] arguments)
        {
            string[] texts = new string[arguments.Length];
            for (int i = 0; i < arguments.Length; i++)
            {
                texts[i] = arguments[i] == null ? "null" : arguments[i].ToString();
            }
            return method.DeclaringType.Name + "." + method.Name + "(" + string.Join(", ", texts) + ")";
        }

        private static bool ArgumentEquals(object expected, object actual)
        {
            IList expectedList = expected as Array;
            IList actualList = actual as Array;
            if (expectedList != null && actualList != null)
            {
                if (expectedList.Count != actualList.Count)
                {
                    return false;
                }
                for (int i = 0; i < expectedList.Count; i++)
                {
                    if (!Equals(expectedList[i], actualList[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return Equals(expected, actual);
        }
    }
}
