// A stand-in for the diagram engine, which is not rebuilt: units of measure with real conversion.
namespace Aphalina;

/// <summary>
/// A unit of length, held as its size in millimetres. The default unit, in which drawing
/// coordinates are given, is the pixel: 1/96 inch.
/// </summary>
public class MeasureUnit(double millimeters)
{
    public static MeasureUnit Millimeter { get; } = new(1);
    public static MeasureUnit Centimeter { get; } = new(10);
    public static MeasureUnit Inch { get; } = new(25.4);
    public static MeasureUnit DefaultUnit { get; } = new(25.4 / 96);

    private double Millimeters { get; } = millimeters;

    public double ConvertTo(MeasureUnit target, double value) => value * Millimeters / target.Millimeters;

    public static double ConvertTo(MeasureUnit source, MeasureUnit target, double value) => source.ConvertTo(target, value);
}
