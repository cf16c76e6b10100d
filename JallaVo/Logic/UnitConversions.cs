/*
 * Static conversions between pixels, points, centimetres, inches, twips, print units and display
 * units, all routed through inches. The per-inch factors are 72 points, 2.54 cm, 100 print units,
 * 75 display units, 1440 twips and dpi pixels. For example, 96 pixels at 96 dpi gives 1 inch,
 * which is 75 display units, 100 print units or 72 points. Methods that take dpi divide or
 * multiply by it as a float, so a dpi of 0 yields Infinity or NaN rather than an exception.
 */
namespace JallaVo.Logic
{
	public class UnitConversions
	{
		// FromPixelToDisplayUnit
		public static float FromPixelToDisplayUnit(float pixel, float dpi)
		{
			// Example: 192 pixels at 96 dpi is 2 inches, so 2 * 75 = 150 display units.
			return pixel / dpi * 75;
		}

		// FromDisplayToPixelUnit
		public static float FromDisplayToPixelUnit(float displayUnits, float dpi)
		{
			return displayUnits / 75 * dpi;
		}

		// FromPointToPrintUnit
		public static float FromPointToPrintUnit(float points)
		{
			return FromPointToInch(points) * 100;
		}

		// FromPixelToPrintUnit
		public static float FromPixelToPrintUnit(float pixel, float dpi)
		{
			return pixel / dpi * 100;
		}

		// FromPrintUnitToPoint
		public static float FromPrintUnitToPoint(float printUnit)
		{
			// Example: 250 print units is 2.5 inches, which is 180 points.
			return FromInchToPoint(printUnit / 100);
		}

		// FromPrintUnitToCm
		public static float FromPrintUnitToCm(float printUnit)
		{
			return FromInchToCm(printUnit / 100);
		}

		// FromPrintUnitToPixel
		public static float FromPrintUnitToPixel(float printUnit, float dpi)
		{
			return printUnit / 100 * dpi;
		}

		// FromPointToInch
		public static float FromPointToInch(float points)
		{
			return points / 72;
		}

		// FromInchToPoint
		public static float FromInchToPoint(float inch)
		{
			return inch * 72;
		}

		// FromCmToInch
		public static float FromCmToInch(float cm)
		{
			return cm / 2.54f;
		}

		// FromInchToCm
		public static float FromInchToCm(float inches)
		{
			return inches * 2.54f;
		}

		// FromCmToPoint
		public static float FromCmToPoint(float cm)
		{
			// Example: 2.54 cm is 1 inch, which is 72 points.
			return FromInchToPoint(FromCmToInch(cm));
		}

		// FromCmToPrintUnit
		public static float FromCmToPrintUnit(float cm)
		{
			return FromCmToInch(cm) * 100;
		}

		// FromPointToCm
		public static float FromPointToCm(float points)
		{
			return FromInchToCm(FromPointToInch(points));
		}

		// FromCmToPixel
		public static float FromCmToPixel(float cm, float dpi)
		{
			return FromCmToInch(cm) * dpi;
		}

		// FromPixelToCm
		public static float FromPixelToCm(float pixels, float dpi)
		{
			return FromInchToCm(pixels / dpi);
		}

		// Point conversions
		public static float FromPointToPixel(float points, float dpi)
		{
			return FromPointToInch(points) * dpi;
		}

		public static float FromPixelToPoint(float pixels, float dpi)
		{
			return FromInchToPoint(pixels / dpi);
		}

		// Inch conversions
		public static float FromPixelToInch(float pixels, float dpi)
		{
			return pixels / dpi;
		}

		// Twip conversions
		public static float FromTwipToPixel(float twips, float dpi)
		{
			// Example: 1440 twips at 120 dpi is 1 inch, which is 120 pixels.
			return twips / 1440 * dpi;
		}

		public static float FromPixelToTwip(float pixels, float dpi)
		{
			return pixels / dpi * 1440;
		}
	}
}
