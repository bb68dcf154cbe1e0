using System.Windows.Forms;
using NUnit.Framework;

namespace Tests
{
    /// <summary>
    /// The jobs of the Project Template Library screen, run from the screen as a user runs them.
    /// </summary>
    [TestFixture]
    public class LibraryJobsTests
    {
        private LibraryScreen m_screen;

        [SetUp]
        public void SetUp()
        {
            m_screen = new LibraryScreen();
        }

        [TearDown]
        public void TearDown()
        {
            m_screen.Dispose();
        }

        [Test]
        public void ListsEveryTemplateOfTheLibraryFile()
        {
            CollectionAssert.AreEqual(m_screen.Model.GetItemNames(), m_screen.ListedNames());
            Assert.AreEqual(2, m_screen.ListedNames().Count);
        }
    }
}
