// A stand-in for the diagram engine, which is not rebuilt: the plain drawing data that documents hold.
namespace Aphalina.Drawing;

public readonly record struct Vector2D(double X, double Y);

/// <summary>Page margins, in centimetres.</summary>
public readonly record struct Margins(double Left, double Top, double Right, double Bottom)
{
    public Margins(double all) : this(all, all, all, all) { }
}

/// <summary>A paper format; width and height in millimetres.</summary>
public record PaperSize(string Name, double Width, double Height)
{
    public static PaperSize A4 { get; } = new("A4", 210, 297);
}

/// <summary>An element on a page, placed in the default unit.</summary>
public class Element
{
    public string Name { get; set; } = "";
    public Vector2D Location { get; set; }
    public Vector2D Size { get; set; }
}

public class PictureBlock : Element { }
