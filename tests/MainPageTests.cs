/*
 * Renders MainPage with the app's own registrations and drives it through its tiles, toolbar
 * buttons and view. The tests check the gallery layout, the preset of a fresh flow chart, an
 * undoable drawing edit and the opening of a file tile. xUnit builds a new instance for each test,
 * so each test starts with fresh services and no open document.
 */
using Aphalina;
using Aphalina.Diagrams.FlowCharts;
using Aphalina.Drawing;
using BlazorAppWasm2;
using BlazorAppWasm2.Pages;
using Bunit;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class MainPageTests : BunitContext
{
    private readonly IRenderedComponent<MainPage> page;

    public MainPageTests()
    {
        Program.AddServices(Services);
        page = Render<MainPage>();
    }

    private DemoEnvironment Env => Services.GetRequiredService<DemoEnvironment>();

    private AngleSharp.Dom.IElement Tile(string title) => page.FindAll(".tile").First(tile => tile.TextContent == title);

    [Fact]
    public void GalleryListsTheGroupsInOrderWithSizedColouredTiles()
    {
        Assert.Equal(new[] { "CreateBlank", "Templates", "Samples" }, page.FindAll("h2").Select(h => h.TextContent));
        Assert.Contains("background-color: #FF5500; grid-row: span 3; grid-column: span 3;", Tile("FlowChart").GetAttribute("style"));
        Assert.Contains("grid-row: span 1; grid-column: span 1;", Tile("Circuit").GetAttribute("style"));
    }

    [Fact]
    public void FlowChartTileOpensAFreshFlowChartWithThePagePreset()
    {
        // With no document open, the toolbar's Select button is disabled; the test's last
        // assertion shows it enabled once a tile has opened a document.
        Assert.True(page.Find("button[title=Select]").HasAttribute("disabled"));
        Tile("FlowChart").Click();
        var first = Env.MainModel.DocumentModel!;
        Tile("FlowChart").Click();
        var document = Env.MainModel.DocumentModel!.Document;

        // Two clicks on one code tile yield two distinct documents, since its factory builds a
        // fresh one on each call.
        Assert.NotSame(first.Document, document);
        Assert.IsType<FlowChartDocumentType>(document.DocumentType);
        var preset = Assert.Single(document.Pages);
        Assert.Equal((true, true, true, 5.0, true, false), (preset.DynamicGrid, preset.ShowGrid, preset.SnapToGrid, preset.SnapAngle, preset.CanGrow, preset.LayoutAutoUpdate));
        Assert.Equal(PaperSize.A4, preset.PaperSize);
        // Five millimetres in the default unit of 1/96 inch: 5 x 96 / 25.4 is about 18.9, compared
        // to nine decimals.
        Assert.Equal(5 * 96 / 25.4, preset.GridSpacing, 9);
        Assert.Same(MeasureUnit.Centimeter, preset.DrawingMeasureUnit);
        Assert.Equal(new Margins(0.2), preset.Margins);
        Assert.False(page.Find("button[title=Select]").HasAttribute("disabled"));
    }

    [Fact]
    public void RectangleToolClickOnTheViewAddsAnUndoableElement()
    {
        Tile("FlowChart").Click();
        page.Find("button[title=Rectangle]").Click();
        // At scale 1 the view divides the offsets by 1, so the element lands at 40, 20.
        page.Find(".view").Click(new MouseEventArgs { OffsetX = 40, OffsetY = 20 });

        Assert.Equal("Rectangle at 40, 20", page.Find(".element").TextContent);
        page.Find("button[title=Undo]").Click();
        Assert.Empty(page.FindAll(".element"));
        // Undoing the only edit empties the history, which disables the Undo button again.
        Assert.True(page.Find("button[title=Undo]").HasAttribute("disabled"));
    }

    [Fact]
    public void FileTileOpensADocumentNamedAfterItsFileUrl()
    {
        Tile("Swimlanes").Click();

        Assert.Equal("TemplateSwimlanes", Env.MainModel.DocumentModel!.Document.Pages[0].Name);
        Assert.StartsWith("TemplateSwimlanes", page.Find(".view").TextContent);
    }
}
