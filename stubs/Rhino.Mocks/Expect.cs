// Small working replacement of the Rhino.Mocks mocking library (Expect.Call).
namespace Rhino.Mocks
{
    public static class Expect
    {
        /// <summary>
        /// Takes the call just recorded on a mock (the argument is that call's placeholder result) so its
        /// result can be set with Return.
        /// </summary>
        public static IMethodOptions<T> Call<T>(T ignored)
        {
            return new MethodOptions<T>(MockRepository.TakeLastRecorded());
        }
    }
}
