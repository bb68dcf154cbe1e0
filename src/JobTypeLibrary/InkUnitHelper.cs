using PressInterface;

namespace JobTypeLibrary
{
	public class InkUnitHelper
	{
		/// <summary>
		/// Counts the expected number of front ink units on a press, based on it's
		/// press type and number of inks on the press.
		/// </summary>
		public static int GetNumberOfFrontInkUnits(Press press)
		{
			// Perfector cases cast to PressPerfected, so a press reporting either perfector type
			// must be that class or the cast throws. Front and back counts for the same press add
			// up to all of its ink units.
			switch (press.GetPressType())
			{
				case EPressType.ePerfected:	// Sheet Fed Perfector
					return((PressPerfected)press).TumblerLocation;

				case EPressType.ePerfectedWeb: // Web Perfector
					return press.GetInkUnits() - ((PressPerfected)press).TumblerLocation;

				case EPressType.eRotogravure:	// Gravure Printing Press
					// Integer division, so 7 ink units give 3 front and 3 back, and the odd unit
					// is counted on neither side.
					return(press.GetInkUnits() / 2);

				default:
					return(press.GetInkUnits());
			}
		}

		/// <summary>
		/// Counts the expected number of back ink units on a press, based on it's
		/// press type and number of inks on the press.
		/// </summary>
		public static int GetNumberOfBackInkUnits(Press press)
		{
			switch (press.GetPressType())
			{
				case EPressType.ePerfected:	// Sheet Fed Perfecting Press
					return(press.GetInkUnits() - ((PressPerfected)press).TumblerLocation);

				case EPressType.ePerfectedWeb: // Web Perfector
					return ((PressPerfected)press).TumblerLocation;

				case EPressType.eRotogravure:	// Gravure Printing Press
					return(press.GetInkUnits() / 2);

				default:
					// All units are counted as front for other press types, so none are left for
					// the back.
					return 0;
			}
		}
	}
}
