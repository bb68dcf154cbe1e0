/*
 * Checks that a project's colour targets (front and back paper, and every named front and back
 * ink) agree with the project's illuminant/observer and density status, and can make the project
 * adopt one common setting for them. Every target colour is loaded the same way: the factory
 * builds a template colour data source from the project's current EIllObs and EDensityStatus plus
 * the helper's application type, and that source loads the colour by name and library. The
 * Validate methods throw ExceptionInvalidIllumObsOrDensityStatus on the first colour the validator
 * rejects. TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings instead gathers
 * settings across the colours and writes them to the project only when they all agree.
 */
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using JobData;
using ProjectEditor;
using XRite.ColorEnumerations;

namespace JobTypeLibrary
{
	public class ProjectEditorHelper
	{
		private readonly ColorDataSourceFactory _colorDataSourceFactory;
		/// <summary>
		/// Passed, together with the project's two settings, to every factory call this helper
		/// makes.
		/// </summary>
		private readonly EApplicationType _applicationType;

		public ProjectEditorHelper(ColorDataSourceFactory colorDataSourceFactory, EApplicationType applicationType)
		{
			_colorDataSourceFactory = colorDataSourceFactory;
			_applicationType = applicationType;
		}

		/// <summary>
		/// Leaves both fields unset, while the private loaders call the factory, so an instance
		/// built this way must override each virtual method it uses.
		/// </summary>
		protected ProjectEditorHelper()
		{
		}

		public virtual void ValidateFrontSheetPaperTargetColor(Project project)
		{
			ValidateIllumObsAndDensityStatusOf(project, GetFrontSheetPaperTargetColor(project));
		}

		public virtual void ValidateBackSheetPaperTargetColor(Project project)
		{
			ValidateIllumObsAndDensityStatusOf(project, GetBackSheetPaperTargetColor(project));
		}

		public virtual void ValidateFrontInks(Project project)
		{
			// The ink-name array sets the loop length and the library array is read at the same
			// index, so it must be at least as long. A slot is loaded only when both its ink name
			// and its library name are non-null.
			for (var n = 0; n < project.ArrStrFrontInkColorNames.Length; n++)
			{
				if (project.ArrStrFrontInkColorNames[n] != null && project.ArrStrFrontColorLibraryNames[n] != null)
				{
					ValidateIllumObsAndDensityStatusOf(project,
					                                   LoadTargetColor(project
					                                   	, project.ArrStrFrontInkColorNames[n]
					                                   	, project.ArrStrFrontColorLibraryNames[n]));
				}
			}
		}

		public virtual void ValidateBackInks(Project project)
		{
			for (var n = 0; n < project.ArrStrBackInkColorNames.Length; n++)
			{
				if (project.ArrStrBackInkColorNames[n] != null &&
				    project.ArrStrBackColorLibraryNames[n] != null)
				{
					ValidateIllumObsAndDensityStatusOf(project,
					                                   LoadTargetColor(project
					                                   	, project.ArrStrBackInkColorNames[n] 
					                                   	, project.ArrStrBackColorLibraryNames[n]));
				}
			}

		}

		/// <summary>
		/// Returns false at the first colour whose settings disagree, and then the project is left
		/// unchanged. Otherwise it returns true. For example, if the front paper has eIllumC/eDS_I
		/// without reflectances and a front ink has eIllumA/eDS_I, the ink check fails and the
		/// method returns false.
		/// </summary>
		public virtual bool TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(
			bool perfectingJob
			, Project project)
		{
			var commonDensityStatus = EDensityStatus.eDS_NoStatus;
			var commonIllumObs = EIllumObs.eIllum_NULL;

			var fsTc = GetFrontSheetPaperTargetColor(project);
			// Paper data that has reflectances contributes nothing, so the common values stay at
			// NoStatus/NULL and the first later colour without reflectances seeds them.
			if (!fsTc.ColorData.IsReflsAvailable())
			{
				commonDensityStatus = fsTc.ColorData.GetDensityStatus();
				commonIllumObs = fsTc.ColorData.GetIllumOBS();
			}

			// If we are perfecting...verify the common values with the back sheet paper target color...
			if(perfectingJob)
			{
				var bsTc = GetBackSheetPaperTargetColor(project);
				// The back paper is considered only for perfecting jobs, and the same holds for
				// the back inks below.
				if (!VerifyAndUpdateDensityStatusAndIllumObs(bsTc.ColorData, ref commonDensityStatus, ref commonIllumObs))
				{
					return false;
				}
			}

			//Check the front inks targetcolor    
			for (var n = 0; n < project.ArrStrFrontInkColorNames.Length; n++)
			{
				if (project.ArrStrFrontInkColorNames[n] != null &&
				    project.ArrStrFrontColorLibraryNames[n] != null)
				{
					var tc = LoadTargetColor(project, project.ArrStrFrontInkColorNames[n], project.ArrStrFrontColorLibraryNames[n]);
					if (!VerifyAndUpdateDensityStatusAndIllumObs(tc.ColorData, ref commonDensityStatus, ref commonIllumObs))
					{
						return false;
					}
				}
			}

			if (perfectingJob)
			{
				for (var n = 0; n < project.ArrStrBackInkColorNames.Length; n++)
				{
					if (project.ArrStrBackInkColorNames[n] != null &&
					    project.ArrStrBackColorLibraryNames[n] != null)
					{
						var tc = LoadTargetColor(project, project.ArrStrBackInkColorNames[n], project.ArrStrBackColorLibraryNames[n]);
						if (!VerifyAndUpdateDensityStatusAndIllumObs(tc.ColorData, ref commonDensityStatus, ref commonIllumObs))
						{
							return false;
						}
					}
				}
			}

			// Only change values if we found good common values....
			if (commonDensityStatus != EDensityStatus.eDS_NoStatus &&
			    commonIllumObs != EIllumObs.eIllum_NULL)
			{
				// Reached only when every checked colour agreed. If every colour had reflectances,
				// both values are still the sentinels, so the project is left untouched even
				// though the method returns true.
				project.EDensityStatus = commonDensityStatus;
				project.EIllObs = commonIllumObs;
			}

			return true;
		}

		private TargetColor GetFrontSheetPaperTargetColor(Project project)
		{
			return
				_colorDataSourceFactory.CreateTemplateColorDataSource(project.EIllObs, project.EDensityStatus, _applicationType).
					LoadTargetColor(
					project.StrPaperReflColName, project.StrPaperReflLibName);
		}

		private TargetColor GetBackSheetPaperTargetColor(Project project)
		{
			return
				_colorDataSourceFactory.CreateTemplateColorDataSource(project.EIllObs, project.EDensityStatus, _applicationType).
					LoadTargetColor(
						project.StrBackPaperReflColName, project.StrBackPaperReflLibName);
		}

		/// <summary>
		/// The given project may have its density status and illum obs changed to the given common values if:
		///		-the given colorData is not reflections colordata
		///		AND 
		///		-(the commonDensityStatus to set is NoStatus or the TargetColor's density status == the given commonDensityStatus to set)
		///			and
		///		-(the commonIllumObs to set is NULL or TargetColor's IllumObs == the given commonIllumObs to set)
		/// </summary>
		/// <param name="colorData"></param>
		/// <param name="commonDensityStatus"></param>
		/// <param name="commonIllumObs"></param>
		/// <returns></returns>
		private static bool VerifyAndUpdateDensityStatusAndIllumObs(
			ColorData colorData, 
			ref EDensityStatus commonDensityStatus, 
			ref EIllumObs commonIllumObs
			)
		{
			// Colour data with reflectances is accepted without being compared. For other data, a
			// sentinel common value first takes this colour's value, so the first such colour
			// always matches itself. After that, any difference in either setting returns false.
			if (!colorData.IsReflsAvailable())
			{
				var tcDensityStatus = colorData.GetDensityStatus();
				var tcIllumObs = colorData.GetIllumOBS();

				if (commonDensityStatus == EDensityStatus.eDS_NoStatus)
				    commonDensityStatus = tcDensityStatus;

				if (commonIllumObs == EIllumObs.eIllum_NULL)
				    commonIllumObs = tcIllumObs;

				if (commonDensityStatus != tcDensityStatus || commonIllumObs != tcIllumObs)
				{
				    return false;
				}
			}

			return true;
		}

		private TargetColor LoadTargetColor(Project project
			, string strColorName
			, string strColorLibraryName
			)
		{
			// A new data source is requested from the factory for each colour loaded.
			return
				_colorDataSourceFactory.CreateTemplateColorDataSource(project.EIllObs, project.EDensityStatus, _applicationType).
					LoadTargetColor(
					strColorName, strColorLibraryName);
		}

		// The update target colors logic is so screwed up, I'm just going to do it here ...
		private static void ValidateIllumObsAndDensityStatusOf(Project project, TargetColor tc)
		{
			// The project's current settings are the reference, and the exception names the
			// rejected colour and its group.
			if (!DensityStatusAndIllumObsValidator.IsTargetColorValid(tc, project.EIllObs, project.EDensityStatus))
				throw new ExceptionInvalidIllumObsOrDensityStatus(tc.ColorName, tc.ColorGroupName);
		}
	}
}
