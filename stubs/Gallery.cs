// A stand-in for the diagram engine, which is not rebuilt: the gallery API of the start page.
namespace Aphalina.Drawing.UI;

public interface IGalleryService
{
    List<GalleryGroup> GetGroups();
}

public class GalleryGroup
{
    public string Title { get; set; } = "";
    public List<GalleryItem> Items { get; } = new();
}

/// <summary>A gallery tile; it spans Rows x Columns cells of the gallery grid.</summary>
public abstract class GalleryItem
{
    public string Title { get; set; } = "";
    public string PreviewUrl { get; set; } = "";
    public int Rows { get; set; } = 1;
    public int Columns { get; set; } = 1;
    public string Color { get; set; } = "";
}

/// <summary>An item whose document is loaded from a file.</summary>
public class FileGalleryItem : GalleryItem
{
    public string FileUrl { get; set; } = "";
}

/// <summary>An item whose document is built by code, a fresh one on each call.</summary>
public class CodeGalleryItem<T> : GalleryItem
{
    public Func<T> CreateDocument { get; set; } = null!;
}
