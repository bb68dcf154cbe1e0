using ATSIICore.Inks;
using ATSIICore.Targets;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// Turns the ink names of a project side into ink wells and back.
    /// </summary>
    public class InkWellsInterfaceCreator
    {
        private readonly ITargetColorLoader m_targetColorLoader;

        public InkWellsInterfaceCreator(ITargetColorLoader targetColorLoader)
        {
            m_targetColorLoader = targetColorLoader;
        }

        /// <summary>
        /// One well per pair of the collection; the colours are loaded through the loader.
        /// </summary>
        public InkWellsInterface CreateInkWellsInterface(ColorNameLibraryCollection inks)
        {
            return new InkWellsInterface(m_targetColorLoader, inks);
        }

        /// <summary>
        /// The ink and library names of every well, in well order.
        /// </summary>
        public ColorNameLibraryCollection CreateColorKeyCollection(InkWellsInterface inkWells)
        {
            ColorNameLibraryCollection collection = new ColorNameLibraryCollection();
            for (int i = 0; i < inkWells.Count; i++)
            {
                collection.Add(inkWells.GetInkName(i), inkWells.GetLibraryName(i));
            }
            return collection;
        }
    }
}
