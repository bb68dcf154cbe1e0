using System;

namespace ProjectEditor
{
	///<summary>
	/// Signals that the illuminan/observer or density status of a custom color
	/// in the project does not match the system settings.  For example:
	/// The Project specifies custom colors as M0 but the ATS system setting is M1
	/// </summary>
	public class ExceptionInvalidIllumObsOrDensityStatus : Exception
	{
		private string m_strColorName;
		private string m_strColorGroup;

		/// <summary>
		/// base() sets no message, so callers name the offending color through ColorName and
		/// ColorGroup.
		/// </summary>
		public ExceptionInvalidIllumObsOrDensityStatus(string strColorName, string strColorGroup):base()
		{
			m_strColorName = strColorName;
			m_strColorGroup = strColorGroup;
		}

		public string ColorName
		{
			get
			{
				return m_strColorName;
			}
		}


		public string ColorGroup
		{
			get
			{
				return m_strColorGroup;
			}
		}
	}
}
