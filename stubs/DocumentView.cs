// A stand-in for the diagram engine, which is not rebuilt: a plain view of the current document. It
// draws no shapes: it lists the page's name, its elements and the scale, and a click applies the
// active tool.
using Aphalina.Diagrams.UI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Aphalina.Drawing.Blazor;

public class DocumentView : ComponentBase, IDisposable
{
    private DocumentModel? shown;

    [Parameter]
    public DocumentModel DocumentModel { get; set; } = null!;

    /// <summary>Follows a new document: the old one's events leave this view.</summary>
    protected override void OnParametersSet()
    {
        if (shown != DocumentModel)
        {
            if (shown != null)
            {
                shown.CommandsUpdated -= Changed;
                shown.ViewModel.UpdateScrollBars -= Changed;
            }
            shown = DocumentModel;
            shown.CommandsUpdated += Changed;
            shown.ViewModel.UpdateScrollBars += Changed;
        }
    }

    private void Changed(object? sender, EventArgs args) => StateHasChanged();

    /// <summary>The shown document's events leave this view once it is gone.</summary>
    public void Dispose()
    {
        if (shown != null)
        {
            shown.CommandsUpdated -= Changed;
            shown.ViewModel.UpdateScrollBars -= Changed;
        }
    }

    /// <summary>
    /// A drawing tool adds one element named after it at the clicked point, as an undoable edit; the
    /// zoom tool zooms in one step; the pan tool scrolls by the clicked point; the select tool does nothing.
    /// </summary>
    private void Click(MouseEventArgs e)
    {
        var model = DocumentModel;
        var scale = model.ViewModel.Zoom.Scale;
        var point = new Vector2D(e.OffsetX / scale, e.OffsetY / scale);
        if (model.Tool == model.ZoomTool)
        {
            model.ViewModel.ZoomTo(scale * 1.25);
        }
        else if (model.Tool == model.PanTool)
        {
            model.ViewModel.ScrollBy(point);
        }
        else if (model.Tool != model.DefaultTool)
        {
            var elements = model.Document.Pages[0].Elements;
            var element = new Element { Name = model.Tool.Name, Location = point };
            model.Execute(() => elements.Add(element), () => elements.Remove(element));
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var page = DocumentModel.Document.Pages[0];
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "view h-64 overflow-auto m-2 p-2 rounded bg-white text-gray-900 text-sm cursor-crosshair");
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Click));
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "font-bold");
        builder.AddContent(5, $"{page.Name} at {DocumentModel.ViewModel.Zoom.Scale * 100:0.0}%");
        builder.CloseElement();
        foreach (var element in page.Elements)
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "element");
            builder.AddContent(8, $"{element.Name} at {element.Location.X:0}, {element.Location.Y:0}");
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
