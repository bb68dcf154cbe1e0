using System;
using System.Collections;
using System.Globalization;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Notes;
using ATSIICore.Targets;
using JobData;
using JobTypeLibrary;
using PressInterface;
using PressLibrary.Data;
using ProfileLibraryMPL;

namespace ProjectEditor
{
	/// <summary>
	/// The Data Model for the ProjectEditorUserControl.
	/// This class holds the JobData.Project and all the data sources.</summary>

	public class ProjectEditorModel : ITargetColorLoader
	{
		#region private member attributes

		/// <summary>
		/// All edits are written straight into this project instance, so changes are visible to
		/// whoever else holds the same Project.
		/// </summary>
		private readonly Project m_project;
		private int m_iSelectedPressIndex;
		private readonly ArrayList m_arrStrColorBars;
		private readonly PressDataSource m_pressDataSource;
		private readonly ColorDataSourceFactory m_colorDataSourceFactory;
		private readonly NotesDataSource m_notesDataSource;
		private readonly ProfilingModelFactory m_profilingModelFactory;
		private readonly ProjectEditorHelper m_projectEditorHelper;
		private readonly ATS2IniFile _ats2INIFile;
		private IProfilingModel m_profilingModel;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor</summary>
		/// <param name="project">
		/// The project that will be edited</param>
		/// <param name="cbDataSourceFactory">
		/// The ColorBarDataSourceFactory that will supply the names of the built-in color bars.</param>
		/// <param name="pressDataSourceFactory">
		/// The PressDataSourceFactory that will supply the names of the built-in presses.</param>
		/// <param name="colorDataSourceFactory">The factory we use for creating the ITargLibDataSource</param>
		/// <param name="notesDataSourceFactory">
		/// The NotesDataSourceFactory that will supply the names of the predefined job tags.</param>
		public ProjectEditorModel(Project project, 
												ColorBar.ColorBarDataSourceFactory cbDataSourceFactory,
												PressDataSourceFactory pressDataSourceFactory,
												ColorDataSourceFactory colorDataSourceFactory,
												NotesDataSourceFactory notesDataSourceFactory,
												ProfilingModelFactory profilingModelFactory,
												ProjectEditorHelper projectEditorHelper,
												ATS2IniFile ats2INIFile)
		{
			// Only six arguments are checked; projectEditorHelper and ats2INIFile may be null here
			// and fail later on first use.
			if (project == null) throw new System.ArgumentNullException("project");
			if (cbDataSourceFactory == null) throw new System.ArgumentNullException("cbDataSourceFactory");
			if (pressDataSourceFactory == null) throw new System.ArgumentNullException("pressDataSourceFactory");
			if (colorDataSourceFactory == null) throw new System.ArgumentNullException("colorDataSourceFactory");
			if (notesDataSourceFactory == null) throw new System.ArgumentNullException("notesDataSourceFactory");
			if (profilingModelFactory == null) throw new System.ArgumentNullException("profilingModelFactory");

			// -1 means no press is selected; IsPressSelected and SelectedPressName rely on this
			// sentinel.
			m_iSelectedPressIndex = -1;
			m_project = project;
			// The colour bar names are read once here, so bars added to the data source later are
			// not seen by this model.
			m_arrStrColorBars = cbDataSourceFactory.CreateTemplateColorBarDataSource().ListColorBarNames();
			m_pressDataSource = pressDataSourceFactory.CreateTemplatePressDataSource();
			m_colorDataSourceFactory = colorDataSourceFactory;
			m_notesDataSource = notesDataSourceFactory.CreateTemplateNotesDataSource();
			m_profilingModelFactory = profilingModelFactory;
			m_projectEditorHelper = projectEditorHelper;
			_ats2INIFile = ats2INIFile;
		}

		/// <summary>
		/// Leaves every field unset, so only subclasses that override the members they use can work
		/// from this constructor.
		/// </summary>
		protected ProjectEditorModel()
		{
		}

		#endregion

		#region Get Methods

		public IProfilingModel GetProfilingModel()
		{
			// Created on first request and then reused, so every caller shares one profiling model
			// for this project.
			if (m_profilingModel == null)
			{  m_profilingModel = m_profilingModelFactory.CreateProfilingModel(m_project);  }
			return m_profilingModel;
		}

		/// <summary>
		/// This method returns a list of all job notes from the notes file</summary>
		/// <returns>
		/// Job notes from the notes file are returned in an ArrayList</returns>
		public virtual ArrayList GetJobNotes()
		{
			return m_notesDataSource.GetJobNotes();
		}
		/// <summary>
		/// The job notes for the project</summary>
		/// <returns>
		/// The project and job notes are returned in an ArrayList</returns>
		public virtual ArrayList GetProjectNotes()
		{
			ArrayList notes = new ArrayList();
			
			foreach(string s in m_project.ArrStrTags)
			{
				// Empty tag slots are skipped, so the result holds only the notes actually set.
				if (s != null)
					notes.Add(m_notesDataSource.GetJobNoteByNoteText(s));
			}

            // Sorting relies on the note objects being mutually comparable; the order shown never
            // depends on tag slot order.
            notes.Sort();

			return notes;
		}
		#endregion

		#region Set Methods

		/// <summary>
		/// This method sets the job notes on the project</summary>
		/// <param name="notes">
		/// The job notes. This method throws an exception if null</param>
		public virtual void SetProjectNotes(ArrayList notes)
		{
			if (notes == null) throw new System.ArgumentNullException("notes");

			// Every slot is cleared first so that tags from a longer earlier list do not survive a
			// shorter new one.
			for(int i=0; i<m_project.ArrStrTags.Length; i++)
			{
				m_project.ArrStrTags[i] = null;
			}

			// Notes fill slots from index 0 upwards; more notes than ArrStrTags has slots throws
			// partway, leaving the earlier slots written.
			for(int i =0; i<notes.Count; i++)
			{
				Note n = (Note)notes[i];
				m_project.ArrStrTags[i] = n.Text;
			}
		}

		/// <summary>
		/// The model is empty if the string array in the project with name ArrStrFrontInkColorNames is empty</summary>
		/// <returns>
		/// True the model is empty. False, it is not empty</returns>
		public virtual bool AreFrontInksEmpty()
		{
			// Any non-null name makes the side non-empty, even if it sits after null slots.
			for(int i=0; i<Project.ArrStrFrontInkColorNames.Length; i++)
			{
				if (Project.ArrStrFrontInkColorNames[i] != null)
				{
					return false;
				}
			}
			return true;
		}

		public virtual void ValidateFrontInks()
		{
			m_projectEditorHelper.ValidateFrontInks(m_project);
		}

		public virtual void ValidateBackInks()
		{
			m_projectEditorHelper.ValidateBackInks(m_project);
		}

		/// <summary>
		/// Are the back inks empty?</summary>
		/// <returns>
		/// True if the props ArrStrBackInkColorNames is empty</returns>
		public virtual bool AreBackInksEmpty()
		{
			for(int i=0; i<Project.ArrStrBackInkColorNames.Length; i++)
			{
				if (Project.ArrStrBackInkColorNames[i] !=null)
				{
					return	false;
				}
			}
			return true;
		}

		/// <summary>
		/// Used to select a press index from within pressDataSource.ListPressNames().</summary>
		public virtual int SelectedPressIndex
		{
			get
			{
				return m_iSelectedPressIndex;
			}
			set
			{
				// Only the upper bound is checked; negative values are accepted, and any negative
				// value reads as "no press selected".
				if((m_pressDataSource != null) && (m_pressDataSource.ListPressNames() != null)
					&& (value >= m_pressDataSource.ListPressNames().Count))
				{
					throw new System.IndexOutOfRangeException(
						"Index is too great for the number of presses");
				}
				else
				{
					m_iSelectedPressIndex = value;
				}
			}
		}
		/// <summary>
		/// Is there a selected press?</summary>
		/// <returns>
		/// True if the answer is yes</returns>
		public virtual bool IsPressSelected
		{
			get
			{
				return (SelectedPressIndex >= 0);
			}
		}
		/// <summary>
		/// Gets the target color for the back paper reflection</summary>
		/// <exception cref="System.Exception">
		/// Whatever exception the LoadTargetColor method throws</exception>
		/// <returns>
		/// The target color of the back paper reflection</returns>
		public TargetColor GetBackSheetPaperTargetColor()
		{
			// A new colour data source is built on every call, using the project's current
			// illuminant and density settings, so a changed setting takes effect at once.
			return m_colorDataSourceFactory.CreateTemplateColorDataSource(
				Project.EIllObs,
				Project.EDensityStatus,
				ApplicationOptions.ApplicationType
				).LoadTargetColor(m_project.StrBackPaperReflColName,m_project.StrBackPaperReflLibName );
		}

		public virtual void ValidateBackSheetPaperTargetColor()
		{
			m_projectEditorHelper.ValidateBackSheetPaperTargetColor(m_project);
		}

		/// <summary>
		/// Gets the target color for the front paper reflection</summary>
		/// <exception cref="System.Exception">
		/// Whatever exception the LoadTargetColor method throws</exception>
		/// <returns>
		/// The target color of the front paper reflection</returns>
		public TargetColor GetFrontSheetPaperTargetColor()
		{
			return 	m_colorDataSourceFactory.CreateTemplateColorDataSource(
								m_project.EIllObs,
								m_project.EDensityStatus,
								ApplicationOptions.ApplicationType
								).LoadTargetColor(
													m_project.StrPaperReflColName,
													m_project.StrPaperReflLibName);
		}

		public virtual void ValidateFrontSheetPaperTargetColor()
		{
			m_projectEditorHelper.ValidateFrontSheetPaperTargetColor(m_project);
		}

		/// <summary>
        /// Gets the target color for the passed in strings</summary>
        /// <param name="strColorName">
        /// The target name</param>
        /// <param name="strColorLibraryName">
        /// The target library name</param>
        /// <exception cref="System.Exception">
        /// Whatever exception the LoadTargetColor method throws</exception>
        /// <returns>
        /// The target color for these targets</returns>
        public virtual TargetColor LoadTargetColor(string strColorName, string strColorLibraryName)
        {
        	return m_colorDataSourceFactory.CreateTemplateColorDataSource(
        		Project.EIllObs,
        		Project.EDensityStatus,
            	ApplicationOptions.ApplicationType).LoadTargetColor(strColorName, strColorLibraryName);
        }

		/// <summary>
		/// This method is used to set the back reflection target clr</summary>
		/// <param name="tc">The new back reflection target color</param>
		public virtual void SetBackSheetPaperTargetColor(TargetColor tc)
		{
			// Null clears both name and library, so the pair is always set or cleared together.
			if (tc != null)
			{
				m_project.StrBackPaperReflColName = tc.ColorName;
				m_project.StrBackPaperReflLibName = tc.ColorGroupName;
			}
			else
			{
				m_project.StrBackPaperReflColName = null;
				m_project.StrBackPaperReflLibName = null;
			}
		}

		/// <summary>
		/// This method sets the front paper target reflection</summary>
		/// <param name="tc">
		/// The new target color for the front paper reflector.</param>
		public virtual void SetFrontSheetPaperTargetColor(TargetColor tc)
		{
			if (tc != null)
			{
				m_project.StrPaperReflColName = tc.ColorName;
				m_project.StrPaperReflLibName = tc.ColorGroupName;
			}
			else
			{
				m_project.StrPaperReflColName = null;
				m_project.StrPaperReflLibName = null;
			}
		}
		/// <summary>
		/// This method gets the selected press name or throws an excepetion if nothing is selected</summary>
		/// <exception cref="System.Exception">If nothing is selected</exception>
		/// <returns>
		/// The press name selected</returns>
		public virtual string SelectedPressName
		{
			get
			{
				// The name is looked up again on each read, so it follows the press list as it is
				// now, not as it was when the index was chosen.
				if (SelectedPressIndex >=0)
				{
					return m_pressDataSource.ListPressNames()[SelectedPressIndex] as string;
				}
				else
				{
					throw(new System.ApplicationException(
						ProjectLibrary.ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No press was selected")));
				}
			}
		}
		/// <summary>
		/// Gets the ColorDataSourceFactory that was passed to the constructor</summary>
		public virtual ColorDataSourceFactory ColorDataSourceFactory
		{
			get
			{
				return m_colorDataSourceFactory;
			}
		}
		#endregion

		#region CrossChecks
		/// <summary>
		/// Tries to set the project density status and illuminant observer to common target color settings.</summary>
		/// <returns>
		/// True, if it is possible to set the density status and illum observer to common values
		/// on the active front and back targets; otherwise, it returns false.</returns>
		public virtual bool TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(bool perfectingJob)
		{
			return m_projectEditorHelper.TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(perfectingJob, m_project);
		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets the JobData.Project that was passed to the constructor</summary>
		public virtual Project Project
		{
			get
			{
				return m_project;
			}
		}

		/// <summary>
		/// Gets the list of color bar names</summary>
		public virtual ArrayList ColorBarNames
		{
			get
			{
				return m_arrStrColorBars;
			}
		}

		/// <summary>
		/// Gets the list of press names</summary>
		public virtual ArrayList PressNames
		{
			get
			{
				return m_pressDataSource.ListPressNames();
			}
		}

		public virtual string[] FrontInkUnitLabels(string pressName)
		{
			Press press = m_pressDataSource.LoadPress(pressName);
			int inkUnitCount = NumberOfFrontInkUnits(pressName);
			string[] frontInkUnitLabels = new string[inkUnitCount];
			int lowestNumber = 1;
			// On a web perfector the front units are numbered from just past the tumbler; for
			// example a tumbler location of 4 gives front labels 5, 6, 7 and so on.
			if (press.GetPressType() == EPressType.ePerfectedWeb)
			{
				lowestNumber = ((PressPerfected)press).TumblerLocation + 1;
			}
			for(int i = 0; i<inkUnitCount; i ++)
			{
				// The invariant culture keeps the digits the same whatever the operator's regional
				// settings are.
				frontInkUnitLabels[i] = (i+lowestNumber).ToString(CultureInfo.InvariantCulture);
			}
			return frontInkUnitLabels;
		}

		public virtual string[] BackInkUnitLabels(string pressName)
		{
			Press press = m_pressDataSource.LoadPress(pressName);
			int inkUnitCount = NumberOfBackInkUnits(pressName);
			string[] backInkUnitLabels = new string[inkUnitCount];
			int lowestNumber = 1;
			// On a sheet-fed perfector the back units are the ones past the tumbler instead.
			if (press.GetPressType() == EPressType.ePerfected)
			{
				lowestNumber = ((PressPerfected)press).TumblerLocation + 1;
			}
			for(int i = 0; i<inkUnitCount; i ++)
			{
				backInkUnitLabels[i] = (i+lowestNumber).ToString(CultureInfo.InvariantCulture);
			}
			return backInkUnitLabels;
		}

		/// <summary>
		/// This method returns the number of front ink units for the passed in press name string</summary>
		/// <exception cref="System.Exception">
		/// If the press name is invalid then an exception is thrown</exception>
		/// <returns>
		/// The number of front ink units</returns>
		public virtual int NumberOfFrontInkUnits(string pressName)
		{
			return InkUnitHelper.GetNumberOfFrontInkUnits(m_pressDataSource.LoadPress(pressName));
		}

		/// <summary>
		/// This method returns the number of back ink units for the passe din press name</summary>
		/// <exception cref="System.Exception">
		/// If the press name is invalid, then an exception is thrown</exception>
		/// <returns>
		/// The number of back ink units</returns>
		public virtual int NumberOfBackInkUnits(string pressName)
		{
			return InkUnitHelper.GetNumberOfBackInkUnits(m_pressDataSource.LoadPress(pressName));
		}

		/// <summary>
		/// This method tells whether the passed in press name is a perfected press</summary>
		/// <param name="pressName">The press name</param>
		/// <returns>True if it is a perfected press</returns>
		public virtual bool IsPerfectedPress(string pressName)
		{
			// An unknown name only gets a clear ArgumentException here; the ink unit methods pass
			// whatever LoadPress returns straight on.
			Press press = m_pressDataSource.LoadPress(pressName);
			if(press != null)
			{
				// Only a PressSuperPerfected counts as true here, whatever the GetPressType value
				// is.
				return (press is PressSuperPerfected);
			}
			else
			{
				throw (new System.ArgumentException("Invalid press name", "pressName"));
			}
		}
		#endregion

		#region COLORBAR - Top and Bottom

		public virtual void SetLastColorBarTopLocation(string strColorbarTopLocation)
		{
			// The colour bar positions live in the shared ini file rather than the project, so
			// they carry across jobs.
			_ats2INIFile.SetLastColorBarTopLocation(strColorbarTopLocation);
		}

		public virtual void SetLastColorBarBottomLocation(string strColorbarBottomLocation)
		{
			_ats2INIFile.SetLastColorBarBottomLocation(strColorbarBottomLocation);
		}

		public virtual string GetLastColorBarTopLocation()
		{
			return _ats2INIFile.GetLastColorBarTopLocation();
		}

		public virtual string GetLastColorBarBottomLocation()
		{
			return _ats2INIFile.GetLastColorBarBottomLocation();
		}

		#endregion
	}
}
