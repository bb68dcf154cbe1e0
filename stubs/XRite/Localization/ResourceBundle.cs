// Small working replacement of the maker's shared library XRite.Localization.
using System.Resources;

namespace XRite.Localization
{
    /// <summary>
    /// Reads localized strings from the resx named by the derived class, in the derived class's assembly.
    /// </summary>
    public abstract class ResourceBundle
    {
        private ResourceManager m_resourceManager;

        protected ResourceBundle()
        {
        }

        protected abstract string GetResXStringLocation();

        public string GetString(string key)
        {
            if (m_resourceManager == null)
            {
                m_resourceManager = new ResourceManager(GetResXStringLocation(), GetType().Assembly);
            }
            string value = null;
            try
            {
                value = m_resourceManager.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
            }
            return value ?? key;
        }
    }
}
