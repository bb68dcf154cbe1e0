// Small working replacement of the maker's shared library XRite.Utility.Rhino (base of tests with mocks).
using System;
using NUnit.Framework;
using Rhino.Mocks;

namespace XRite.Utility.Rhino
{
    /// <summary>
    /// Each test gets a fresh MockRepository and runs SetupImpl. ReplayAndVerify switches the mocks to
    /// replay, builds the object under test with the stored constructor, runs the body and verifies.
    /// </summary>
    public abstract class MockTestClass
    {
        private Action m_constructor;

        protected MockRepository Mocks { get; private set; }

        [SetUp]
        public void SetUpMocks()
        {
            Mocks = new MockRepository();
            m_constructor = null;
            SetupImpl();
        }

        protected abstract void SetupImpl();

        protected void StoreConstructor(Action constructor)
        {
            m_constructor = constructor;
        }

        protected void ReplayAndVerify(Action body)
        {
            Mocks.ReplayAll();
            if (m_constructor != null)
            {
                m_constructor();
            }
            body();
            Mocks.VerifyAll();
        }
    }
}
