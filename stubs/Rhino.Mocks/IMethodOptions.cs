// Small working replacement of the Rhino.Mocks mocking library (options of a recorded call).
namespace Rhino.Mocks
{
    public interface IMethodOptions<T>
    {
        IMethodOptions<T> Return(T value);
    }

    internal class MethodOptions<T> : IMethodOptions<T>
    {
        private readonly Expectation m_expectation;

        public MethodOptions(Expectation expectation)
        {
            m_expectation = expectation;
        }

        public IMethodOptions<T> Return(T value)
        {
            m_expectation.ReturnValue = value;
            return this;
        }
    }
}
