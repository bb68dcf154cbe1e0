// Small working replacement of the Rhino.Mocks mocking library (the failure of an expectation).
using System;

namespace Rhino.Mocks
{
    public class ExpectationViolationException : Exception
    {
        public ExpectationViolationException(string message)
            : base(message)
        {
        }
    }
}
