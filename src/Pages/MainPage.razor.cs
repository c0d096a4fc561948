/*
 * Shows the toolbar, a view of the current document when one is open, and the gallery's groups as
 * titled grids of coloured tiles. The groups are read once from the gallery service when the page
 * is initialized. Clicking a tile builds or loads a document and puts a new DocumentModel into the
 * shared MainModel, and the page then re-renders with a view of it.
 */
using System.Collections.Generic;
using Aphalina.Diagrams;
using Aphalina.Diagrams.UI;
using Aphalina.Drawing.Blazor;
using Aphalina.Drawing.UI;
using BlazorAppWasm2.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BlazorAppWasm2.Pages;

/// <summary>
/// The start page: the toolbar, the view of the current document, and the gallery whose tiles open
/// a new document, a template or a sample.
/// </summary>
public class MainPage : ComponentBase
{
    [Inject]
    private DemoEnvironment Env { get; set; } = null!;

    [Inject]
    private IGalleryService Gallery { get; set; } = null!;

    private List<GalleryGroup> groups = new();

    protected override void OnInitialized()
    {
        // Read once, so groups the service would return later are not shown.
        groups = Gallery.GetGroups();
    }

    /// <summary>A code item builds a fresh document; a file item loads its FileUrl.</summary>
    private void Open(GalleryItem item)
    {
        // Only a CodeGalleryItem<Document> takes the code path; every other item is cast to
        // FileGalleryItem, so an item of any other kind throws here.
        var document = item is CodeGalleryItem<Document> code
            ? code.CreateDocument()
            : DocumentLoader.Load(((FileGalleryItem)item).FileUrl);
        Env.MainModel.DocumentModel = new DocumentModel(document);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex flex-col min-h-screen bg-gray-900 text-gray-50 p-2");
        builder.OpenComponent<Toolbar>(2);
        builder.CloseComponent();
        // The view is left out until a tile is first clicked; the click callback is built with
        // this page as receiver, so the page re-renders after Open.
        if (Env.MainModel.DocumentModel != null)
        {
            builder.OpenComponent<DocumentView>(3);
            builder.AddAttribute(4, "DocumentModel", Env.MainModel.DocumentModel);
            builder.CloseComponent();
        }
        foreach (var group in groups)
        {
            builder.OpenElement(5, "h2");
            builder.AddAttribute(6, "class", "text-lg font-semibold mt-4 mb-2");
            builder.AddContent(7, group.Title);
            builder.CloseElement();
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "grid grid-cols-8 auto-rows-[4rem] gap-2");
            foreach (var item in group.Items)
            {
                builder.OpenElement(10, "button");
                builder.AddAttribute(11, "class", "tile rounded shadow p-2 text-left text-sm font-semibold text-white hover:opacity-80 focus:outline-none");
                // A tile's Rows and Columns become grid spans, so a 3 x 3 item covers nine cells
                // of the eight-column grid.
                builder.AddAttribute(12, "style", $"background-color: {item.Color}; grid-row: span {item.Rows}; grid-column: span {item.Columns};");
                builder.AddAttribute(13, "onclick", EventCallback.Factory.Create(this, () => Open(item)));
                builder.AddContent(14, item.Title);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
