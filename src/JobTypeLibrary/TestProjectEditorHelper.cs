/*
 * NUnit tests drive ProjectEditorHelper against Rhino Mocks mocks of the colour data source
 * factory and a data source. Each test builds a solid target colour with a fixed Lab value and
 * eIllumC/eDS_I settings. It records that the factory will be asked for a template source with the
 * project's illum/obs, density status and eMobile, and that this source returns the colour for the
 * given names, then runs one Validate method inside ReplayAndVerify. When the project is set to
 * eIllumA/eDS_None the test expects ExceptionInvalidIllumObsOrDensityStatus, and when it is set to
 * eIllumC/eDS_I it expects no exception.
 */
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using NUnit.Framework;
using ProjectEditor;
using Rhino.Mocks;
using XRite.ColorEnumerations;
using XRite.Utility.Rhino;
using JobData;

namespace JobTypeLibrary
{
	[TestFixture]
	public class TestProjectEditorHelper : MockTestClass
	{
		/// <summary>
		/// Stays null until the stored constructor delegate runs.
		/// </summary>
		ProjectEditorHelper instance = null;
		ColorDataSourceFactory colorDataSourceFactoryMock;
		ColorDataSource colorDataSourceMock;
		Project project;

		protected override void SetupImpl()
		{
			// In Rhino Mocks, CreateMock gives strict mocks, so any call not recorded as expected
			// fails. Each test must therefore record exactly the factory and load calls that the
			// helper makes.
			colorDataSourceFactoryMock = Mocks.CreateMock<ColorDataSourceFactory>();
			colorDataSourceMock = Mocks.CreateMock<ColorDataSource>();
            // A fresh project is created for each test, so ink slots and settings set by one test
            // do not carry over into another.
            project = new Project(false);

            // The constructor is handed to StoreConstructor as a delegate rather than run here.
            StoreConstructor(() => instance = new ProjectEditorHelper(colorDataSourceFactoryMock, EApplicationType.eMobile));
		}

		[Test]
		public void TestConstructor()
		{
			// Nothing is recorded, so with strict mocks the constructor must make no call on the
			// factory.
			ReplayAndVerify(delegate { });
		}

        [Test]
        public void TestValidateFrontSheetPaperTargetColorInvalidObs()
        {
            // The target colour carries eIllumC/eDS_I, which differs from the eIllumA/eDS_None
            // that the delegate gives the project, so the validator rejects it.
            var fsTc = TargetColor.CreateSolid("ink",
            									"lib",
                                                new ColorData(new XRite.ColorEnumerations.ColorStructs.CIELABCOORD(45.25, -57.94, 18.92), 
                                                EIllumObs.eIllumC, 
                                                EDensityStatus.eDS_I));

            // The expected arguments match the values assigned inside the delegate, so the helper
            // must read the project's settings at call time, after they are set.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.eIllumA, EDensityStatus.eDS_None, EApplicationType.eMobile)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("Some Name", "Some Lib")).Return(fsTc);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.eIllumA;
                project.EDensityStatus = EDensityStatus.eDS_None;
                // These paper names must equal the ones recorded for LoadTargetColor, or the
                // strict mock rejects the call.
                project.StrPaperReflColName = "Some Name";
                project.StrPaperReflLibName = "Some Lib";    

                try
                {
                    instance.ValidateFrontSheetPaperTargetColor(project);
                    // Reached only if the call returns normally. The catch lists only the expected
                    // exception type, so this failure is not swallowed.
                    Assert.Fail("should have thrown");
                }
                catch (ExceptionInvalidIllumObsOrDensityStatus)
                {
                }

            });
        }

        [Test]
        public void TestValidateBackSheetPaperTargetColorInvalidObs()
        {
            var bsTc = TargetColor.CreateSolid("ink", 
            									"lib",
                                                new ColorData(new XRite.ColorEnumerations.ColorStructs.CIELABCOORD(45.25, -57.94, 18.92), 
                                                EIllumObs.eIllumC, 
                                                EDensityStatus.eDS_I));

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.eIllumA, EDensityStatus.eDS_None, EApplicationType.eMobile)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("Some Name", "Some Lib")).Return(bsTc);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.eIllumA;
                project.EDensityStatus = EDensityStatus.eDS_None;
                // The back-paper name fields are set here, and the front-paper ones are left
                // alone, since this test loads only the back paper.
                project.StrBackPaperReflColName = "Some Name";
                project.StrBackPaperReflLibName = "Some Lib";    

                try
                {
                    instance.ValidateBackSheetPaperTargetColor(project);
                    Assert.Fail("should have thrown");
                }
                catch (ExceptionInvalidIllumObsOrDensityStatus)
                {
                }

            });
        }

        [Test]
        public void TestValidateFrontInksInvalidObs()
        {
            var tc = TargetColor.CreateSolid("ink", 
            									"lib",
                                                new ColorData(new XRite.ColorEnumerations.ColorStructs.CIELABCOORD(45.25, -57.94, 18.92), 
                                                EIllumObs.eIllumC, 
                                                EDensityStatus.eDS_I));

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.eIllumA, EDensityStatus.eDS_None, EApplicationType.eMobile)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(tc);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.eIllumA;
                project.EDensityStatus = EDensityStatus.eDS_None;

                // Only slot 4 is filled. The helper skips slots with a null name, so there is
                // exactly one load, which matches the single recorded expectation; any other
                // non-null slot would break the test.
                project.ArrStrFrontColorLibraryNames[4] = "lib";
                project.ArrStrFrontInkColorNames[4] = "ink";

                try
                {
                    instance.ValidateFrontInks(project);
                    Assert.Fail("should have thrown");
                }
                catch (ExceptionInvalidIllumObsOrDensityStatus)
                {
                }

            });
        }

        [Test]
        public void TestValidateFrontInks()
        {
            var tc = TargetColor.CreateSolid("ink", 
            									"lib",
                                                new ColorData(new XRite.ColorEnumerations.ColorStructs.CIELABCOORD(45.25, -57.94, 18.92), 
                                                EIllumObs.eIllumC, 
                                                EDensityStatus.eDS_I));

            // The project settings here equal the colour's own eIllumC/eDS_I, so the validator
            // accepts the colour.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.eIllumC, EDensityStatus.eDS_I, EApplicationType.eMobile)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(tc);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.eIllumC;
                project.EDensityStatus = EDensityStatus.eDS_I;

                project.ArrStrFrontColorLibraryNames[4] = "lib";
                project.ArrStrFrontInkColorNames[4] = "ink";

                // The test passes if this returns without an exception.
                instance.ValidateFrontInks(project);

            });
        }

        [Test]
        public void TestValidateBackInks()
        {
            var tc = TargetColor.CreateSolid("ink", 
            									"lib",
                                                new ColorData(new XRite.ColorEnumerations.ColorStructs.CIELABCOORD(45.25, -57.94, 18.92), 
                                                EIllumObs.eIllumC, 
                                                EDensityStatus.eDS_I));

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.eIllumC, EDensityStatus.eDS_I, EApplicationType.eMobile)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(tc);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.eIllumC;
                project.EDensityStatus = EDensityStatus.eDS_I;

                project.ArrStrBackColorLibraryNames[4] = "lib";
                project.ArrStrBackInkColorNames[4] = "ink";

                instance.ValidateBackInks(project);

            });
        }

        [Test]
        public void TestValidateBackInksInvalidObs()
        {
            var tc = TargetColor.CreateSolid("ink", 
            									"lib",
                                                new ColorData(new XRite.ColorEnumerations.ColorStructs.CIELABCOORD(45.25, -57.94, 18.92), 
                                                EIllumObs.eIllumC, 
                                                EDensityStatus.eDS_I));

            // Same mismatch as the front-ink case, with the project at eIllumA/eDS_None against
            // the colour's eIllumC/eDS_I, this time for the back-ink arrays.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.eIllumA, EDensityStatus.eDS_None, EApplicationType.eMobile)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(tc);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.eIllumA;
                project.EDensityStatus = EDensityStatus.eDS_None;

                project.ArrStrBackColorLibraryNames[4] = "lib";
                project.ArrStrBackInkColorNames[4] = "ink";

                try
                {
                    // Only back slot 4 is filled, so exactly one load happens and it must throw.
                    instance.ValidateBackInks(project);
                    Assert.Fail("should have thrown");
                }
                catch (ExceptionInvalidIllumObsOrDensityStatus)
                {
                }

            });
        }
		
    }
}
