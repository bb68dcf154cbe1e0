// Small working replacement of the maker's shared library XRite.Utility (culture-specific type factory).
using System;
using System.Globalization;

namespace XRite.Utility
{
    /// <summary>
    /// Resolves a type, or a subclass of it in the same assembly whose name ends with the current UI
    /// culture's two-letter name (e.g. ProfilingViewer_de), and creates instances of it.
    /// </summary>
    public class TypeConstructorFactoryCultureSpecific
    {
        private Type m_baseType;
        private Type m_resolvedType;

        public TypeConstructorFactoryCultureSpecific(Type type)
        {
            m_baseType = type;
        }

        public void Initialize()
        {
            m_resolvedType = m_baseType;
            string suffix = "_" + CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            foreach (Type candidate in m_baseType.Assembly.GetTypes())
            {
                if (candidate.IsSubclassOf(m_baseType) && !candidate.IsAbstract &&
                    candidate.Name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    m_resolvedType = candidate;
                    break;
                }
            }
        }

        public object GetCreatedType()
        {
            if (m_resolvedType == null)
            {
                Initialize();
            }
            return Activator.CreateInstance(m_resolvedType);
        }
    }
}
